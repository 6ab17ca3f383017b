/*
 * Static bridge to platform code, which installs the serialize and deserialize delegates and hands
 * results back through the callbacks. Serialize and Deserialize return the last stored result, so
 * a delegate must call back before returning; otherwise, or when no delegate is installed, an
 * earlier value comes back.
 */
using UnityEngine;

public class WP8Connector
{

	public static System.Action<object> serialize;
	public static System.Action<byte[]> deserialize;

	public static byte[] lastSerializedData;
	public static object lastDeserializedData;

	public static void SerialzieCallback(byte[] serializedObject)
	{
		lastSerializedData = serializedObject;
	}
	
	public static void DeserializeCallback(object deserializedObject)
	{
		lastDeserializedData = deserializedObject;
	}
	
	public static byte[] Serialize (object objectToSerialize)
	{
		if (serialize != null)
		{
			serialize(objectToSerialize);
		}
		else
		{
			Debug.Log("NOT CONNECTED TO WINDOWS PHONE!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
		}
		
		return lastSerializedData;
	}
	
	public static T Deserialize<T>(byte[] objectToDeserialize)
	{
		
		if (deserialize != null)
		{
			deserialize(objectToDeserialize);
		}
		else
		{
			Debug.Log("NOT CONNECTED TO WINDOWS PHONE!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
		}
		
		return (T)lastDeserializedData;
	}
}
