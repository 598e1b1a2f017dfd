/*
 * Implementers write to and read from a BlMemoryStream; BlStreamType names direction.
 */
using UnityEngine;

public interface BlMemoryStreamHandler
{
    void WriteTo(BlMemoryStream memoryStream);
    bool ReadFrom(BlMemoryStream memoryStream);
}

public enum BlStreamType {
    WriteType   = 0,
    ReadType    = 1
}
