/*
 * Interface with one parameterless Log method; implementers decide the output.
 */
using UnityEngine;
using System.Xml.Serialization;

public interface BlLogger
{
    void Log();
}
