// Stand-in for the add-in framework's PacketBase: only the member the add-in uses.
namespace AddinNETFramework
{
	using System.Runtime.Serialization;

	/// <summary>
	/// Base of the packets on the engine link; Type names the packet.
	/// </summary>
	[DataContract]
	public class PacketBase
	{
		[DataMember(Name = "type")]
		public string Type { get; set; }
	}
}
