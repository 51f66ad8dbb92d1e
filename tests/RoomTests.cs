// Drives the example with the lines a user types: one test for each thing the player can do, then the rules those rest on.
// One class, since the engine stand-in's state is static: its tests run one after another.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test, so each one gets its own prefs file.
/// </summary>
public class RoomTests : IDisposable {
	/// <summary>
	/// The backreference makes the texture name start with the item's own name: "hand ball(Clone)
	/// ballRed" matches, "hand ball(Clone) bearRed" does not.
	/// </summary>
	const string Item = @"hand (ball|bear)\(Clone\) \1";
	/// <summary>
	/// The new file is empty, so Load reads no lines and the room starts with no saved values.
	/// </summary>
	readonly string prefs = Path.GetTempFileName();

	public RoomTests() => PlayerPrefs.path = prefs;

	public void Dispose() => File.Delete(prefs);

	static string Run(params string[] lines) {
		var output = new StringWriter();
		// Console output is not restored, so logs and statuses from Debug.Log land in the same
		// writer.
		Console.SetOut(output);
		Program.Run(new StringReader(string.Join("\n", lines)));
		return output.ToString();
	}

	/// <summary>
	/// Log and error lines are dropped, so an index counts only commands that printed a status.
	/// </summary>
	static string[] Statuses(params string[] lines) => Run(lines).Split('\n').Where(l => l.Contains(" | level ")).ToArray();

	[Fact]
	public void TouchingTheSpineHitsAndDropsTheItemAHandOnlyLogsAndEmptySpaceDoesNothing() {
		var s = Statuses("call gui TakeOutItem", "touch 300 250", "touch 10 10", "touch 400 300");
		// A separate run with nothing in hand, to check the log.
		Assert.Contains("left hand touched!", Run("touch 300 250"));
		Assert.Matches(Item, s[0]);
		Assert.Equal(s[0], s[1]);
		Assert.Equal(s[0], s[2]);
		// "-" means no legacy clip is playing, and no Animator parameter has been set yet.
		Assert.Contains("anim na_Guard_Hit_00 - | hand none", s[3]);
	}

	[Fact]
	public void OfferingAGemAddsEnergyClearsItemsBoolAndDropsTheItem() {
		var s = Statuses("call gui TakeOutItem", "call gui OfferGem");
		// Taking out brings energy to 0.7, and the gem brings it back to 0.75.
		Assert.Matches(@"^energy 0.75 .* anim na_Success_00 - Items_Bool=False \| hand none .* sound gem", s[1]);
	}

	[Fact]
	public void TakingOutAnItemPutsARandomOneInTheHandOnlyAtHalfEnergyOrMore() {
		// The prefab was given scale 2 in BuildRoom, yet the item in the hand must show scale 1.
		Assert.Matches(@"^energy 0.7 .* anim na_TakeOutItem_00 - \| " + Item + @"(Red|Blue) on handPoint at \(0, 0, 0\) scale \(1, 1, 1\) .* sound gift", Statuses("call gui TakeOutItem")[0]);
		// Written before the next run, so Load picks it up at its start.
		File.WriteAllText(prefs, "CurrentEnergy=0.45");
		Assert.Matches(@"^energy 0.45 .* anim - - \| hand none .* sound -", Statuses("call gui TakeOutItem")[0]);
	}

	[Fact]
	public void ChangingTheOutfitCyclesItsTextures() {
		var s = Statuses("call gui ChangeTexture", "call gui ChangeTexture", "call gui ChangeTexture", "call gui ChangeTexture");
		// Section 5 is the outfit, and its second word is the texture; three textures wrap back to
		// outfit0.
		Assert.Equal(new[] { "outfit1", "outfit2", "outfit0", "outfit1" }, s.Select(l => l.Split(" | ")[5].Split(' ')[1]));
		Assert.EndsWith("sound dress | level -", s[0]);
	}

	[Fact]
	public void PlayingTheGameLoadsTheMiniGameScene() {
		Assert.EndsWith("level BubbleShooterGameScene", Statuses("call gui PlayGame")[0]);
	}

	[Fact]
	public void EnergyComesFromTheSavedValueAndTheBarIsGreenAboveHalfAndRedBelow() {
		Assert.StartsWith("energy 0.75 green", Statuses("wait 0")[0]);
		// One frame is enough for the energy to be written to the file.
		Assert.Contains("CurrentEnergy=0.75", File.ReadAllText(prefs));
		File.WriteAllText(prefs, "CurrentEnergy=0.4");
		Assert.StartsWith("energy 0.4 red", Statuses("wait 0")[0]);
	}

	[Fact]
	public void EnergyIsAddedOnlyBelowOneAndTakenOnlyAboveZero() {
		File.WriteAllText(prefs, "CurrentEnergy=1");
		Assert.StartsWith("energy 1 ", Statuses("call gui OfferGem")[0]);
		File.WriteAllText(prefs, "CurrentEnergy=0");
		// SendMessage converts "0.1" to a float with the invariant culture.
		Assert.StartsWith("energy 0 ", Statuses("call energy MinusPoint 0.1")[0]);
	}

	[Fact]
	public void CoinsStartAtAHundredAndChangesAreSavedForTheNextStart() {
		var s = Statuses("call coins AddCoin 5", "call coins MinusCoin 10");
		// The label keeps the value read at start; only the next run shows 95.
		Assert.Contains("coins 105 label 100", s[0]);
		Assert.Contains("coins 95 label 100", s[1]);
		Assert.Contains("coins 95 label 95", Statuses("wait 0")[0]);
	}

	[Fact]
	public void TheScoreLabelFollowsTheScoreAndCoinsFollowEachChange() {
		var s = Statuses("call score AddScore 10", "call score AddScore 10", "call score MinusScore 5");
		// Each score change moves the coins by the same amount.
		Assert.Contains("coins 110 label 100 | score 10 ", s[0]);
		Assert.Contains("coins 120 label 100 | score 20 ", s[1]);
		Assert.Contains("coins 115 label 100 | score 15 ", s[2]);
	}

	[Fact]
	public void FeedingAndDancingPlayTheirClipsAndATapWhileTheClipPlaysIsIgnored() {
		// The clip lasts 2 s, so the second feed falls inside it and changes nothing, while "wait
		// 2" outlasts it; s[2] is not checked.
		var s = Statuses("click feed", "click feed", "wait 2", "click dance");
		Assert.Matches(@"^energy 0.85 .* anim - A_eat .* food on .* sound feed", s[0]);
		Assert.StartsWith("energy 0.85 ", s[1]);
		Assert.Matches(@"^energy 0.75 .* anim - A_dance .* food off .* sound dance", s[3]);
	}

	[Fact]
	public void BelowHalfEnergyEatingStillWorksButAnotherActionCries() {
		File.WriteAllText(prefs, "CurrentEnergy=0.4");
		var s = Statuses("click dance", "click feed");
		Assert.Matches(@"^energy 0.4 .* anim - A_cry .* sound cry", s[0]);
		// Eating at 0.4 lifts energy to 0.5.
		Assert.Matches(@"^energy 0.5 .* anim - A_eat .* sound feed", s[1]);
	}

	[Fact]
	public void TheShopOpensTheWindowAndTheModalAndCloseHidesBoth() {
		var s = Statuses("click shop", "click close");
		Assert.Contains("window on modal on", s[0]);
		Assert.Contains("window off modal off", s[1]);
	}

	[Fact]
	public void TheBellToggleIsSavedAndShownAgainAtTheNextStart() {
		var s = Statuses("wait 0", "click bellButton");
		Assert.Contains("bell off", s[0]);
		Assert.Contains("bell on", s[1]);
		// The second run reads the file the first wrote, so it starts from the toggled state.
		s = Statuses("wait 0", "click bellButton");
		Assert.Contains("bell on", s[0]);
		Assert.Contains("bell off", s[1]);
	}

	[Fact]
	public void AnInterstitialIsShownAtStartAndDestroyedAtQuit() {
		// With no input, the run only starts and then destroys everything; (?s) lets .* cross
		// lines.
		Assert.Matches(@"(?s)RequestInterstitial.* loaded.* shown.*HandleInterstitialOpened.* destroyed", Run());
	}

	[Fact]
	public void AnItemTextureOutOfRangeFallsBackToTheFirstAndDestroySelfRemovesTheItem() {
		// Each command goes to both clones, but only one exists, so one of each pair fails and
		// leaves exactly one status: s[1] to s[3].
		var calls = new[] { "ChangeTexture 1", "ChangeTexture 5", "DestroySelf" }.SelectMany(c => new[] { "call ball(Clone) " + c, "call bear(Clone) " + c });
		var s = Statuses(calls.Prepend("call gui TakeOutItem").ToArray());
		Assert.Matches(Item + "Blue", s[1]);
		Assert.Matches(Item + "Red", s[2]);
		Assert.Contains("hand none", s[3]);
	}
}
