using UnityEngine;
using Xunit;

public class SmokeTests : World {
	[Fact]
	public void RunStarts() {
		Application.LoadLevel(1);
		Host.Run(0.1f);
		Assert.True(Host.Find("Hero0").activeSelf);
	}
}
