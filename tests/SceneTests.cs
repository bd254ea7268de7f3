/*
 * Starts each scene in a fresh Play host and plays it with typed wait, click, key and drag
 * commands. It then checks the scene the host has loaded, what Show prints for the current frame,
 * GameObject state and the game's static fields. Static values such as
 * CreatePlayerMulti.tutorialOnOff and the Pemain players outlive a test, so tests set them before
 * starting a scene and some put them back afterwards. The game tests use Play's helpers to find
 * the card's kitten, pick bins outside the dog's zone and drop the bone, and they read private
 * card counters by reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The scenes, each started in the host and played with typed commands.</summary>
public class SceneTests
{
	[Fact]
	public void SplashFadesInThenOpeningLoadsAfterTwoAndAHalfSeconds()
	{
		Play p = new Play("SplashScreen").Do("wait 0.1");
		GUITexture splash = GameObject.Find("SplashScreen").guiTexture;
		Assert.Equal("PublisherSplash", splash.texture.name);
		// At 0.1 s the splash has only begun fading in; it is still on at 2.4 s, and Opening has
		// loaded by 2.6 s.
		Assert.InRange(splash.color.a, 0.01f, 0.2f);
		p.Do("wait 2.3");
		Assert.Equal("SplashScreen", p.host.scene);
		p.Do("wait 0.2");
		Assert.Equal("Opening", p.host.scene);
	}

	[Fact]
	public void OpeningClickFadesTheBackgroundOutAndLoadsTheMenu()
	{
		Play p = new Play("Opening").Do("wait 0.6");
		GUITexture background = GameObject.Find("Background").guiTexture;
		// After 0.6 s the background is at half alpha and stretched to the 1280-pixel screen
		// width.
		Assert.Equal(0.5f, background.color.a, 3);
		Assert.Equal(1280, background.pixelInset.width);
		p.Do("click 640 400", "wait 0.3");
		// The click starts the fade out: 0.3 s later alpha is between 0.1 and 0.4, and 0.5 s after
		// that the menu has loaded.
		Assert.InRange(background.color.a, 0.1f, 0.4f);
		p.Do("wait 0.5");
		Assert.Equal("MenuGame", p.host.scene);
	}

	[Fact]
	public void OpeningEscapeAsksToQuitNoStaysYesQuits()
	{
		Play p = new Play("Opening").Do("wait 0.6", "key Escape");
		// Show prints the current frame's GUI, so the dialog text is checked there before a choice
		// is made.
		Assert.Contains("\"Do you want to quit the game?\"", p.Show());
		p.Click("No").Do("wait 1");
		Assert.Equal("Opening", p.host.scene);
		Assert.False(p.host.quit);
		// No closes the dialog and leaves the scene and the quit flag as they were.
		Assert.DoesNotContain("quit the game", p.Show());
		p.Do("key Escape").Click("Yes").Do("wait 0.1");
		Assert.True(p.host.quit);
		// The host prints quit last; \r is removed so the check holds with either line ending.
		Assert.EndsWith("quit\n", p.output.ToString().Replace("\r", ""));
	}

	[Fact]
	public void MenuPlaySlidesTheCatsOutThenLoadsSetup()
	{
		Play p = new Play("MenuGame").Do("wait 0.1");
		Transform cat = GameObject.Find("KucingNdutPlane").transform;
		p.Click("Menu02").Do("wait 0.4");
		Assert.Equal("MenuGame", p.host.scene);
		// 0.4 s after Menu02 the cat is partway through its slide and the scene is unchanged; 0.3
		// s later setup has loaded.
		Assert.InRange(cat.position.x, 14.3f, 20.9f);
		p.Do("wait 0.3");
		Assert.Equal("CreatePlayerMultiplayer", p.host.scene);
	}

	[Fact]
	public void MenuCreditsButtonAndEscape()
	{
		// Menu07 loads Credits on the click itself, with no wait; Escape on a fresh menu goes back
		// to Opening.
		Play p = new Play("MenuGame").Do("wait 0.1").Click("Menu07");
		Assert.Equal("Credits", p.host.scene);
		p = new Play("MenuGame").Do("key Escape");
		Assert.Equal("Opening", p.host.scene);
	}

	[Fact]
	public void SetupMakesTheChosenPlayersAndTurnsTheTutorialOff()
	{
		CreatePlayerMulti.tutorialOnOff = true;
		// The Tutorial On button sets the flag to false.
		Play p = new Play("CreatePlayerMultiplayer").Do("wait 0.1").Click("Tutorial On").Do("wait 0.1");
		Assert.False(CreatePlayerMulti.tutorialOnOff);
		Pemain.CreatePlayer();
		// Choosing 4 Players clears a score set beforehand, so the game starts with new players.
		Pemain.Player1.setScore(5);
		p.Click("4 Players");
		Assert.Equal("KucingSumputGame", p.host.scene);
		Assert.Equal(4, Pemain.PlayerCount);
		Assert.Equal(0, Pemain.Player1.getScore());
		Assert.Equal("Player 4", Pemain.Player4.getName());
		p.Do("wait 2.5");
		Assert.DoesNotContain("Memorize", p.Show());
		// Puts the static flag back so that later tests start with the tutorial on.
		CreatePlayerMulti.tutorialOnOff = true;
	}

	static Play StartGame(string players)
	{
		// With the tutorial on, the game tests must wait through the Memorize phase before bins
		// can be clicked.
		CreatePlayerMulti.tutorialOnOff = true;
		return new Play("CreatePlayerMultiplayer").Do("wait 0.1").Click(players);
	}

	[Fact]
	public void GameTurnsWrongBinRightBinBoneAndDog()
	{
		Play p = StartGame("2 Players").Do("wait 2.5");
		// The find prompt shows after 2.5 s and then 5 s more, 7.5 s in all; other tests wait 7.5
		// s at once.
		Assert.Contains("Memorize where the kittens hide", p.Show());
		p.Do("wait 5");
		Assert.Contains("Find the kitten showed", p.Show());

		// Player 1 opens a wrong bin: it peeks out, no score, and the bone comes.
		KeyValuePair<string, string> wrong = Play.Bins().Find(b => !b.Key.StartsWith(Play.Target()));
		p.Do("click " + wrong.Value, "wait 0.1");
		Assert.Contains("object " + wrong.Key + " at (", p.Show());
		Assert.Equal("nongol", GameObject.Find(wrong.Key).animation.playing);
		Assert.Contains("Oops", p.Show());
		p.Do("wait 2.2");
		Assert.Equal(0, Pemain.Player1.getScore());
		Assert.Contains("Drag the bone", p.Show());

		// The bone dropped on zone 3 brings the dog there, and the turn passes to player 2.
		p.DropBone(3);
		Assert.Equal(3, KucingSumputGame.lastPosAnjing);
		Assert.True(GameObject.Find("AnjingPenjaga").activeSelf);
		// At maps the dog's position to a screen point, so Zone can confirm that it stands in
		// quarter 3.
		Assert.Equal(3, Play.Zone(Play.At(GameObject.Find("AnjingPenjaga"), Camera.main)));
		Assert.Contains("\"Player 2\" Player2LabelTurn", p.Show());
		Assert.Contains("You cannot open the bin", p.Show());

		// A bin in the dog's zone doesn't open; the dog barks.
		KeyValuePair<string, string> guarded = Play.Bins().Find(b => Play.Zone(b.Value) == 3);
		p.Do("click " + guarded.Value, "wait 0.1");
		// The guarded bin's animation never starts.
		Assert.False(GameObject.Find(guarded.Key).animation.isPlaying);
		Assert.Equal("barking 1", GameObject.Find("AnjingPenjaga").animation.playing);

		// A right bin scores for player 2 and brings the mother cat.
		string target = Play.Target();
		KeyValuePair<string, string> right = Play.Bins().Find(b => b.Key.StartsWith(target) && Play.Zone(b.Value) != 3);
		// After 1.1 s the score and the mother cat's animation are in place; the 3.4 s wait then
		// brings the turn to the bone drop.
		p.Do("click " + right.Value, "wait 1.1");
		Assert.Equal(1, Pemain.Player2.getScore());
		Assert.Equal(0, Pemain.Player1.getScore());
		Assert.Equal("emakmarah", GameObject.Find("EmakKucing").animation.playing);
		p.Do("wait 3.4");
		// The arrows draw with the game's arrowMaterial, in the colour of player 2.
		Assert.Equal("arrowMarker2", GameObject.Find("arrowNW").renderer.material.mainTexture.name);

		// The dog's zone refuses the bone; another zone takes it and the turn goes back to player 1.
		Vector3 bone = GameObject.Find("tulang").transform.position;
		p.DropBone(3);
		// A refused drop leaves the bone where it was and the arrows still on show.
		Assert.Equal(bone, GameObject.Find("tulang").transform.position);
		Assert.Contains("object arrowNW", p.Show());
		p.DropBone(1);
		Assert.Equal(1, KucingSumputGame.lastPosAnjing);
		Assert.Equal(1, Play.Zone(Play.At(GameObject.Find("AnjingPenjaga"), Camera.main)));
		Assert.Contains("\"Player 1\" Player1LabelTurn", p.Show());

		// The last card of the draw is played before the cards are drawn again.
		FieldInfo card = typeof(KucingSumputGame).GetField("indexTargetKucing", BindingFlags.NonPublic | BindingFlags.Instance);
		KucingSumputGame game = GameObject.Find("KucingSumputGame").GetComponent<KucingSumputGame>();
		// Turns 3 to 11 each open a wrong bin outside the dog's zone and drop the bone in a zone
		// that can take it; a false from OpenBin fails the test.
		for (int turn = 3; turn <= 11; turn++)
		{
			Assert.True(p.OpenBin(false));
			p.DropBone(Play.FreeZone());
		}
		Assert.Equal(11, card.GetValue(game));
	}

	[Fact]
	public void BoneDropRefusesAFullZoneAndNeedsAPressOnTheBone()
	{
		Play p = StartGame("2 Players").Do("wait 7.5");
		Assert.True(p.OpenBin(false));
		// Marks all three of zone 2's bins as found, so the drop there is refused.
		KucingSumputGame.tongKebukaArea2 = 3;
		Vector3 start = GameObject.Find("tulang").transform.position;
		p.DropBone(2);
		Assert.Equal(start, GameObject.Find("tulang").transform.position);
		Assert.False(DragGO.dragIsOn);
		// A drag from the middle of zone 4 to zone 1 that doesn't start on the bone moves nothing
		// and places no dog.
		p.Do("drag 960 600 320 200", "wait 0.1");
		Assert.False(DragGO.dragIsOn);
		Assert.Equal(0, KucingSumputGame.posisiAnjing);
		Assert.Equal(start, GameObject.Find("tulang").transform.position);
		p.DropBone(4);
		Assert.Equal(4, KucingSumputGame.lastPosAnjing);
		Assert.False(DragGO.dragIsOn);
	}

	[Fact]
	public void FromTheSplashThroughNineFindsToTheResultsAndTheMenu()
	{
		CreatePlayerMulti.tutorialOnOff = true;
		// 2.6 s passes the splash, the click and 0.8 s fade out the opening, and Menu02 with 0.8 s
		// reaches setup.
		Play p = new Play("SplashScreen").Do("wait 2.6", "click 640 400", "wait 0.8").Click("Menu02").Do("wait 0.8");
		p.Click("3 Players").Do("wait 7.5");
		int turns = 0;
		// The cap of 60 turns ends the loop if the game never finishes; each turn opens a right
		// bin if one is outside the dog's zone, or else a wrong one.
		while (p.host.scene == "KucingSumputGame" && turns++ < 60)
		{
			if (!p.OpenBin(true)) Assert.True(p.OpenBin(false));
			// The bone is dropped only if that find didn't end the game.
			if (p.host.scene == "KucingSumputGame") p.DropBone(Play.FreeZone());
		}
		Assert.Equal("ResultMultiPlayer", p.host.scene);
		// Nine finds in all, however they split among the three players.
		Assert.Equal(9, Pemain.Player1.getScore() + Pemain.Player2.getScore() + Pemain.Player3.getScore());
		// Nothing printed during the whole run may contain the word Exception.
		Assert.DoesNotContain("Exception", p.output.ToString());
		p.Do("wait 1").Click("Menu04");
		Assert.Equal("MenuGame", p.host.scene);
	}

	[Fact]
	public void GameEscapeAsksToCancelBackToSetup()
	{
		Play p = StartGame("2 Players").Do("wait 1", "key Escape");
		Assert.Contains("Do you want to cancel the game?", p.Show());
		p.Click("Yes").Do("wait 0.1");
		Assert.Equal("CreatePlayerMultiplayer", p.host.scene);
	}

	static Play Results(int count, params int[] scores)
	{
		// CreatePlayer makes fresh players before the count is set and the scores are given in
		// player order.
		Pemain.CreatePlayer();
		Pemain.PlayerCount = count;
		Player[] players = { Pemain.Player1, Pemain.Player2, Pemain.Player3, Pemain.Player4 };
		for (int i = 0; i < scores.Length; i++) players[i].setScore(scores[i]);
		// The 0.1 s wait lets the results frame draw before Show is called.
		return new Play("ResultMultiPlayer").Do("wait 0.1");
	}

	[Fact]
	public void ResultsRankByScoreWithBadgesForTiesThenBackToTheMenu()
	{
		Play p = Results(4, 2, 5, 5, 1);
		string shown = p.Show();
		// Players 2 and 3 tie at 5, so either may take rank 1 and the other rank 2; each rank line
		// is followed, two lines on, by the player's name.
		Assert.Matches("\"1\" Empty\\n.*\\n.*\"Player [23]\"(.|\\n)*\"2\" Empty\\n.*\\n.*\"Player [23]\"(.|\\n)*\"3\" Empty\\n.*\\n.*\"Player 1\"(.|\\n)*\"4\" Empty\\n.*\\n.*\"Player 4\"", shown.Replace("\r", ""));
		// Each of the two tied leaders gets a winLabel badge, and the results leave for the menu
		// on their own within 10 s.
		Assert.Equal(2, shown.Split("\"winLabel\"").Length - 1);
		p.Do("wait 10");
		Assert.Equal("MenuGame", p.host.scene);

		// Only the players in the game are ranked: the third of three is Player 3, not Player 4.
		shown = Results(3, 5, 4, 0).Show().Replace("\r", "");
		Assert.Matches("\"3\" Empty\\n.*\\n.*\"Player 3\"", shown);
		Assert.DoesNotContain("Player 4", shown);
		// A single leader gets a single winLabel.
		Assert.Equal(1, shown.Split("\"winLabel\"").Length - 1);

		// Scores rank as numbers: 10 is above 9.
		Assert.Matches("\"1\" Empty\\n.*\\n.*\"Player 2\"", Results(2, 9, 10).Show().Replace("\r", ""));
	}

	/// <summary>The screen point of a Neko bin on show, not yet found, in the zone's quarter of the screen.</summary>
	static string NekoBin(int zone)
	{
		// Scans the twelve bins tempat sampah0 to tempat sampah11 and returns the first on show in
		// the zone, or null when there is none, so callers chain ?? over zones.
		for (int i = 0; i < 12; i++)
		{
			GameObject bin = GameObject.Find("tempat sampah" + i);
			string at = Play.At(bin, GUI3D.GUICamera);
			if (bin.renderer.enabled && Play.Zone(at) == zone) return at;
		}
		return null;
	}

	[Fact]
	public void NekoTurnOpensABinScoresAndPlacesTheDog()
	{
		// A click well beside the bins opens none.
		Play p = new Play("Neko").Do("wait 0.1", "click 50 350", "wait 0.1");
		// The point (50, 350) is beside every bin, so neither result text shows.
		Assert.DoesNotContain("\"Salah ni yee!!\"", p.Show());
		Assert.DoesNotContain("\"Anda Benar!!\"", p.Show());
		GameObject bin = GameObject.Find("tempat sampah0");
		p.Do("click " + Play.At(bin, GUI3D.GUICamera), "wait 0.1");
		string shown = p.Show();
		bool right = shown.Contains("\"Anda Benar!!\"");
		Assert.True(right || shown.Contains("\"Salah ni yee!!\""));
		// The score line shows 1 after a right bin and 0 after a wrong one.
		Assert.Contains("\"Player 1: " + (right ? 1 : 0) + "\"", shown);
		// Zona 2 isn't drawn as a button right after the click; Zona 4 is clicked only after the
		// 1.5 s wait.
		Assert.DoesNotContain("Zona 2\" button", shown);
		// The bin fades out, and back in after 1.5 s.
		Assert.Equal(0, bin.renderer.material.color.a);
		p.Do("wait 1.5");
		Assert.Equal(1, bin.renderer.material.color.a);
		p.Click("Zona 4").Do("wait 0.1");
		shown = p.Show();
		// Choosing Zona 4 places the dog and passes the turn to player 2.
		Assert.Contains("\"Posisi Anjing: Zona 4\"", shown);
		Assert.Contains("\"Giliran Player 2\"", shown);

		// The bins stand in the four zones: one in the dog's zone stays shut, one in another opens.
		p.Do("click " + NekoBin(4), "wait 0.1");
		// The bin in the dog's zone gives neither result, while one in zone 1 or 2 gives a result.
		Assert.DoesNotMatch("\"(Anda Benar!!|Salah ni yee!!)\"", p.Show());
		p.Do("click " + (NekoBin(1) ?? NekoBin(2)), "wait 0.1");
		Assert.Matches("\"(Anda Benar!!|Salah ni yee!!)\"", p.Show());

		// The last card of the deck is played before the deck is shuffled again.
		FieldInfo card = typeof(Neko).GetField("indexNeko", BindingFlags.NonPublic | BindingFlags.Instance);
		Neko neko = GameObject.Find("Neko").GetComponent<Neko>();
		// Each of turns 2 to 11 waits out the fade, puts the dog in zone 4 and opens a bin in
		// zones 1 to 3.
		for (int turn = 2; turn <= 11; turn++) p.Do("wait 1.5").Click("Zona 4").Do("click " + (NekoBin(1) ?? NekoBin(2) ?? NekoBin(3)), "wait 0.1");
		Assert.Equal(11, card.GetValue(neko));
		p.Do("wait 1.5").Click("Zona 4").Do("wait 0.1");
		Assert.Equal(0, card.GetValue(neko));
	}
}
