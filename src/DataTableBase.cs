/*
 * Tables report parsing completion and run a versioned coroutine Init; BlAssetsLocation names
 * three asset sources.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public interface DataTableBaseInterface
{
    bool                        isDoneParsing { get; }
    IEnumerator                 Init(int version);
}

public enum BlAssetsLocation {
    ResourcesFolder,
    StreamingFolder,
    AssetsBundle
}
