using System;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class Scratch : GameTest
{
	ITestOutputHelper o;
	public Scratch (ITestOutputHelper o) { this.o = o; }

	[Fact]
	public void Explore ()
	{
		FirstLaunchIntoRun ();
		Play ("down 0 0", "move 2.2 0");
		for (int i = 0; i < 12; i++) {
			Play ("wait 5");
			o.WriteLine ($"t={Time.time:0.0} dist={GameManager.totalDistance} kills={GameManager.totalEnemyDestroy} gold={GameManager.totalMoney} dmg={PlayerScript.instance.damage} over={GameManager.isGameOver} car={Obj("ProgressCar").transform.localPosition} objs={Engine.SceneObjects().Length}");
		}
		Play ("up", "show");
		foreach (var l in Engine.Lines) o.WriteLine(l);
	}
}
