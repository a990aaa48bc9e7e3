/*
 * Declares data contracts that map JSON packet fields, named in each DataMember, to properties,
 * and a JsonParser that turns UTF-8 JSON text into these objects and back with
 * DataContractJsonSerializer. Several packet types inherit PacketBase and wrap a data payload,
 * while the payload types share target and propVal through TargetBase and PropValData inheritance.
 */
namespace InteractiveTutorial
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Json;
	using System.Text;
    using AddinNETFramework;

	[DataContract]
	public class LwsPortsConfig
	{
		[DataMember(Name = "http")]
		public string HttpPort { get; set; }

		[DataMember(Name = "socket")]
		public string SocketPort { get; set; }

		[DataMember(Name = "serverRootPath")]
		public string ServerPath { get; set; }
	}

	[DataContract]
	public class MarkerData
	{
		[DataMember(Name = "title")]
		public string Title { get; set; }
		[DataMember(Name = "val")]
		public string Value { get; set; }
	}

	[DataContract]
	public class ShowMarkers
	{
		[DataMember(Name = "data")]
		public List<MarkerData> Data { get; set; }
	}

	[DataContract]
	public class LoadStep
	{
		[DataMember(Name = "data")]
		public LoadStepData Data { get; set; }
	}

	[DataContract]
	public class LoadStepData
	{
		/// <summary>
		/// Reads the same propVal key that PropValData maps to Value.
		/// </summary>
		[DataMember(Name = "propVal")]
		public string DataPath { get; set; }

		/// <summary>
		/// Stays false when isImport is absent from the JSON, since the member is not marked
		/// required.
		/// </summary>
		[DataMember(Name = "isImport")]
		public bool IsImport { get; set; }
	}
	[DataContract]
	public class StringData
	{
		[DataMember(Name = "data")]
		public string Data { get; set; }
	}

	[DataContract]
	public class TargetBase
	{
		/// <summary>
		/// With EmitDefaultValue false, a null Target is left out of serialized JSON instead of
		/// written as null, and every PropValData subtype inherits this.
		/// </summary>
		[DataMember(Name = "target", EmitDefaultValue = false)]
		public string Target { get; set; }
	}

	[DataContract]
	public class PropValData : TargetBase
	{
		[DataMember(Name = "propVal")]
		public string Value { get; set; }
	}

	[DataContract]
	public class ProdInfoPropValData : PropValData
	{
		[DataMember(Name = "product")]
		public string Product { get; set; }

		[DataMember(Name = "language")]
		public string Language { get; set; }

		[DataMember(Name = "version")]
		public string Version { get; set; }
	}

	[DataContract]
	public class PropVal : PacketBase
	{
		[DataMember(Name = "data")]
		public PropValData Data { get; set; }
	}

	[DataContract]
	public class ModelDocsData : PropValData
	{
		[DataMember(Name = "dependencies")]
		public List<string> Dependencies { get; set; }
	}

	[DataContract]
	public class ProdInfoPropVal : PacketBase
	{
		[DataMember(Name = "data")]
		public ProdInfoPropValData Data { get; set; }
	}

	[DataContract]
	public class SignUrlPropVal : PacketBase
	{
		[DataMember(Name = "data")]
		public SignUrlPropValData Data { get; set; }
	}

	[DataContract]
	public class SignUrlPropValData : PropValData
	{
		[DataMember(Name = "url")]
		public string Url { get; set; }

		[DataMember(Name = "id")]
		public string Id { get; set; }
	}

	[DataContract]
	public class SignUrl
	{
		[DataMember(Name = "data")]
		public SignUrlData Data { get; set; }
	}

	[DataContract]
	public class SignUrlData
	{
		[DataMember(Name = "url")]
		public string Url { get; set; }

		[DataMember(Name = "channel")]
		public string Channel { get; set; }

		[DataMember(Name = "id")]
		public string Id { get; set; }
	}

	[DataContract]
	public class ModelDocs : PacketBase
	{
		[DataMember(Name = "data")]
		public ModelDocsData Data { get; set; }
	}

	[DataContract]
	public class AnnounceData
	{
		/// <summary>
		/// A null Room or Channels is omitted when the announce packet is serialized.
		/// </summary>
		[DataMember(Name = "room", EmitDefaultValue = false)]
		public string Room { get; set; }

		[DataMember(Name = "channels", EmitDefaultValue = false)]
		public string[] Channels { get; set; }
	}

	[DataContract]
	public class AnnouncePacket : PacketBase
	{
		[DataMember(Name = "data", EmitDefaultValue = false)]
		public AnnounceData LwsData { get; set; }
	}

	[DataContract]
	public class NavigateSidePaneData
	{
		[DataMember(Name = "source")]
		public string Source { get; set; }

		[DataMember(Name = "dest")]
		public string DestUrl { get; set; }
	}

	[DataContract]
	public class NavigateSidePane
	{
		[DataMember(Name = "data")]
		public NavigateSidePaneData Data { get; set; }
	}

	public static class JsonParser
	{
		/// <summary>
		/// Encodes the string as UTF-8 and deserializes it as T; a null string makes GetBytes throw
		/// ArgumentNullException, and malformed or mismatched JSON makes ReadObject throw.
		/// </summary>
		public static T Parse<T>(string jsonString)
		{
			using (var sourceStream = new MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
			{
				return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(sourceStream);
			}
		}

		public static string Stringify(object jsonObject)
		{
			using (var outputStream = new MemoryStream())
			{
				// The serializer is built from the runtime type, so passing a ProdInfoPropValData
				// through an object reference still writes product, language and version along
				// with propVal and target.
				new DataContractJsonSerializer(jsonObject.GetType()).WriteObject(outputStream, jsonObject);
				return Encoding.UTF8.GetString(outputStream.ToArray());
			}
		}
	}
}
