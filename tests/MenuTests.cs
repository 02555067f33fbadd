using UnityEngine;
using Xunit;

// Job 1: the start builds the player's car and brings the menu up.
public class MenuTests
{
	[Fact]
	public void StartShowsTheMenuWithTheCarKept()
	{
		Host.Start();
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.NotNull(GameObject.FindWithTag("Player"));
	}
}
