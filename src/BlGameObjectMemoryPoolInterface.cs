/*
 * Single-method interface; implementers supply parameterless AwakeFromGameObjectMemoryPool.
 */
using UnityEngine;

public interface BlGameObjectMemoryPoolInterface
{
    void AwakeFromGameObjectMemoryPool();
}
