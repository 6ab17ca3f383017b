// Stand-in for the phone side of WP8Connector: Connect hooks WP8Connector's two delegates to a real
// serializer (the type's name, a newline, then System.Text.Json of its fields and properties) that
// answers through WP8Connector's callbacks.
using System;
using System.Text;
using System.Text.Json;

public static class WP8Phone
{
	static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

	public static void Connect()
	{
		WP8Connector.serialize = Serialize;
		WP8Connector.deserialize = Deserialize;
	}

	public static void Disconnect()
	{
		WP8Connector.serialize = null;
		WP8Connector.deserialize = null;
	}

	static void Serialize(object value)
	{
		string text = value.GetType().AssemblyQualifiedName + "\n" + JsonSerializer.Serialize(value, value.GetType(), options);
		WP8Connector.SerialzieCallback(Encoding.UTF8.GetBytes(text));
	}

	static void Deserialize(byte[] data)
	{
		string text = Encoding.UTF8.GetString(data);
		int split = text.IndexOf('\n');
		Type type = Type.GetType(text.Substring(0, split));
		WP8Connector.DeserializeCallback(JsonSerializer.Deserialize(text.Substring(split + 1), type, options));
	}
}
