/*
 * Checks that JsonParser uses the engine's keys when reading a loadStep path and when writing a
 * PropVal and a ProdInfoPropVal typed as PacketBase.
 */
namespace InteractiveTutorial.Tests
{
	using AddinNETFramework;
	using Xunit;

	public class JsonParserTests
	{
		[Fact]
		public void PacketsUseTheEnginesKeys()
		{
			Assert.Equal("/s/one.ipt", JsonParser.Parse<LoadStep>("{\"type\":\"loadStep\",\"data\":{\"propVal\":\"/s/one.ipt\"}}").Data.DataPath);
			Assert.Equal("{\"type\":\"m\",\"data\":{\"propVal\":\"v\"}}", JsonParser.Stringify(new PropVal { Type = "m", Data = new PropValData { Value = "v" } }));
			string sProdInfo = JsonParser.Stringify((PacketBase)new ProdInfoPropVal { Data = new ProdInfoPropValData { Target = "lws", Product = "cad" } });
			Assert.Contains("\"target\":\"lws\"", sProdInfo);
			Assert.Contains("\"product\":\"cad\"", sProdInfo);
		}
	}
}
