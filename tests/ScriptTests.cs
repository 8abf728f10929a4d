using UnityEngine;
using Xunit;

// Scripts that no scene of this project holds, and the collision report itself, on small layouts.
public class ScriptTests
{
	[Fact]
	public void CollisionRaisesScoreByTheParentsTagOnce()
	{
		Play.Empty();
		GameObject cat = new GameObject("cat");
		cat.AddComponent<CatCollisionScript>();
		GameObject score = new GameObject("score");
		score.AddComponent<TextMesh>();
		ScoreScript script = score.AddComponent<ScoreScript>();
		GameObject coins = new GameObject("coins");
		coins.tag = "coins";
		GameObject coin = new GameObject("Coin");
		coin.transform.parent = coins.transform;
		coin.tag = "coins";
		Host.Frame();
		Host.Collide(cat, coin);
		Assert.Equal(20, script.score);
		Assert.Equal("20", score.GetComponent<TextMesh>().text);
		coin.tag = "Untagged";
		Host.Collide(cat, coin);
		Assert.Equal(20, PlayerPrefs.GetInt("scoreValue"));
	}
}
