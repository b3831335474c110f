using UnityEngine;
using Xunit;

public class FirstPartTests : SceneTest {
	[Fact]
	public void StarRatingShowsTheSavedScoreBand() {
		PlayerPrefs.SetFloat("0HScoreLevel1", 250);
		var stars = Make<StarRating>("L2");
		stars.Star.AddComponent<Renderer>();
		Frame();
		Assert.Same(stars.StarGold2, stars.Star.GetComponent<Renderer>().material.mainTexture);
		PlayerPrefs.SetFloat("0HScoreLevel1", 0);
		stars = Make<StarRating>("L2");
		stars.Star.AddComponent<Renderer>();
		Frame();
		Assert.Same(stars.StarGold0, stars.Star.GetComponent<Renderer>().material.mainTexture);
	}
}
