/*
 * Plays levels frame by frame through Example's Wait and Shoot, and checks the spawn schedule, how
 * animals stalk and attack pets, shots and kills, the end panels and the saved progress. Times are
 * game seconds. A check that an event comes at t usually waits t - 0.1 s, asserts it has not
 * happened, then waits 0.2 s and asserts that it has, since Wait rounds to 0.02 s frames. The
 * Attack and Idle tables key each beast's clips by its instance name, which carries "(Clone)". Ad
 * counters are static and keep counting across tests, so they are read before and after.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class LevelTests {
	static readonly Dictionary<string, string> Attack = new Dictionary<string, string> {
		{ "ELEPHANT(Clone)", "TuskComboAttack" }, { "BEAR(Clone)", "4LegsBiteAttack" }, { "FOX(Clone)", "bite" },
		{ "LION(Clone)", "bite" }, { "RHINOCEROS(Clone)", "2HitAttack" }, { "STANDARD_WOLF(Clone)", "standBite" } };
	static readonly Dictionary<string, string> Idle = new Dictionary<string, string> {
		{ "ELEPHANT(Clone)", "idleLookAround" }, { "BEAR(Clone)", "idle4Legs" }, { "FOX(Clone)", "idle1" },
		{ "LION(Clone)", "idle" }, { "RHINOCEROS(Clone)", "idleEat" }, { "STANDARD_WOLF(Clone)", "idleLookAround" } };

	static float Gap(GameObject animal) {
		return Vector3.Distance(animal.transform.position, animal.GetComponent<Animal_Attack>().Target.transform.position);
	}

	/// <summary>
	/// The bear's death clip has its own name; every other beast uses "death".
	/// </summary>
	static string Death(GameObject animal) { return animal.name == "BEAR(Clone)" ? "4LegsDeath" : "death"; }

	/// <summary>Kills the two animals of level 1 with head shots; its completion starts with the second.</summary>
	static void KillLevelOne() {
		Example.Shoot(1, "Head", "Kill");
		// Waiting 15.1 s passes level 1's 15 s spawn interval. The first animal is gone about 3.5
		// s after its head shot, so the second is number 1 when it is shot.
		Example.Wait(15.1f);
		Example.Shoot(1, "Head", "Kill");
	}

	/// <summary>The panel shows after the given seconds, with the level's GUI hidden and time stopped.</summary>
	static void EndsWith(string panel, float seconds) {
		Example.Wait(seconds - 0.1f);
		Assert.False(Shown(panel));
		Example.Wait(0.2f);
		Assert.True(Shown(panel));
		Assert.False(Shown("GUI") || Shown("RadarImg") || Shown("Player") || Shown("Pause"));
		// With timeScale at 0, later Waits still run frames but game time stands still.
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void LevelSpawnsOneAnimalMoreThanItsNumberEachAfterItsPet() {
		var game = Level(1);
		Assert.Equal("Level : 1", Find("Levelno").GetComponent<UILabel>().text);
		Assert.Equal("Beasts Killed : 0", Find("BeastKilled").GetComponent<UILabel>().text);
		// Level 1 starts with one animal at the first spawn point, chasing the first pet. The next
		// comes after 15 s and goes for the next pet, and after 30 s there are still only two.
		var first = Example.Animals().Single();
		Assert.Equal(3.5f, first.GetComponent<NavMeshAgent>().speed);
		Assert.True(Vector3.Distance(first.transform.position, game.SpawnPoint[0].transform.position) < 1);
		Assert.Same(game.Pets[0], first.GetComponent<Animal_Attack>().Target);
		Example.Wait(15);
		Assert.Same(game.Pets[1], Example.Animals()[1].GetComponent<Animal_Attack>().Target);
		Example.Wait(15);
		Assert.Equal(2, Example.Animals().Count);
	}

	[Theory]
	[InlineData(4, 5.0f, 15)]
	[InlineData(11, 4.0f, 12)]
	[InlineData(21, 4.0f, 9)]
	[InlineData(35, 6.0f, 6)]
	public void SpeedAndIntervalComeFromTheLevelsBand(int level, float speed, float interval) {
		Level(level);
		Assert.Equal(speed, Example.Animals().Single().GetComponent<NavMeshAgent>().speed);
		Example.Wait(interval - 0.1f);
		Assert.Single(Example.Animals());
		Example.Wait(0.2f);
		Assert.Equal(2, Example.Animals().Count);
	}

	[Fact]
	public void LevelOutsideOneToFortySpawnsNothing() {
		Level(0);
		Example.Wait(20);
		Assert.Empty(Example.Animals());
	}

	[Fact]
	public void AnimalAttacksItsPetWhichDiesSixSecondsLater() {
		var game = Level(1);
		var animal = Example.Animals()[0];
		var pet = game.Pets[0];
		// The pet starts to run once the animal is between 8 and 12 units away, and the attack
		// begins under 8. The pet dies 6 s into the attack and takes the third life icon with it.
		Until(() => Clip(pet) == "run");
		Assert.InRange(Gap(animal), 8, 12);
		Until(() => Clip(animal) != null);
		Assert.True(Gap(animal) < 8);
		Assert.Equal(Attack[animal.name], Clip(animal));
		Assert.Equal("ramAttack", Clip(pet));
		Example.Wait(5.9f);
		Assert.True(Shown("Life3"));
		Example.Wait(0.2f);
		Assert.Equal("death", Clip(pet));
		Assert.True(!Shown("Life3") && Shown("Life2"));
		Assert.Equal(Idle[animal.name], Clip(animal));
	}

	[Fact]
	public void ThirdPetDeathEndsTheGame() {
		var game = Level(2);
		var ads = AndroidAdMobBannerInterstitial.Shown;
		var goatAnswered = false;
		// In level 2 the game ends with the third pet's death, and the goat answers with angry2 at
		// least once before it. The game-over panel follows 1.5 s later, with one interstitial.
		Until(() => {
			goatAnswered |= Clip(game.Pets[1]) == "angry2";
			return Clip(game.Pets[2]) == "death";
		});
		Assert.True(goatAnswered);
		EndsWith("GameOverGUI", 1.5f);
		Assert.Equal(ads + 1, AndroidAdMobBannerInterstitial.Shown);
	}

	[Fact]
	public void SecondBodyShotKillsOnceAndCallsOffThePetsDeath() {
		var game = Level(1);
		var animal = Example.Animals()[0];
		Until(() => Clip(animal) != null);
		// Shot 3 s into the attack: the pet's death would come before the kill counts.
		Example.Wait(3);
		Example.Shoot(1, "Body", "Damage");
		Assert.Equal(Attack[animal.name], Clip(animal));
		// The second body shot plays the death clip, stops the agent and switches off the Body
		// collider, so a third body shot misses.
		Example.Shoot(1, "Body", "Damage");
		Assert.Equal(Death(animal), Clip(animal));
		Assert.False(animal.GetComponent<NavMeshAgent>().enabled || Open("Body"));
		Assert.Contains("Missed", Printed(() => Example.Shoot(1, "Body", "Damage")));
		// A head shot on an animal already killed by body shots adds nothing. The kill counts
		// once, 3.5 s after the killing shot: 0 at 3.4 s, 1 at 3.6 s.
		Example.Shoot(1, "Head", "Kill");
		Example.Wait(3.4f);
		Assert.Equal(0, game.Killed);
		Example.Wait(0.2f);
		Assert.Equal(1, game.Killed);
		Assert.Equal("Beasts Killed : 1", Find("BeastKilled").GetComponent<UILabel>().text);
		Assert.True(animal == null);
		// The pet attacked 3 s before the kill is spared: its death, due 6 s into the attack,
		// never comes, and PetDie stays 3.
		Example.Wait(3);
		Assert.NotEqual("death", Clip(game.Pets[0]));
		Assert.Equal(3, game.PetDie);
	}

	[Fact]
	public void HeadShotCountsAtOnceThenTheAnimalGoes() {
		var game = Level(1);
		var animal = Example.Animals()[0];
		Until(() => Clip(animal) != null);
		Example.Wait(3);
		Example.Shoot(1, "Head", "Kill");
		// A head shot counts at once, and a second one on the dead animal does not raise the
		// count. The body is destroyed between 3.4 and 3.6 s later, and the pet goes back to
		// idle2.
		Assert.Equal(Death(animal), Clip(animal));
		Example.Shoot(1, "Head", "Kill");
		Assert.Equal("Beasts Killed : 1", Find("BeastKilled").GetComponent<UILabel>().text);
		Example.Wait(3.4f);
		Assert.True(animal != null);
		Example.Wait(0.2f);
		Assert.True(animal == null);
		Assert.Equal("idle2", Clip(game.Pets[0]));
	}

	[Fact]
	public void HeadShotLeavesTheGoatEatingAndRemovesADeadPet() {
		var game = Level(2);
		GameObject cow = game.Pets[0], goat = game.Pets[1];
		// Runs level 2 until both animals are out and the cow has died. Shooting the newer animal
		// first and then the older one leaves the goat on idleEat, and the dead cow is destroyed
		// 3.6 s later.
		Until(() => Example.Animals().Count == 2 && Clip(cow) == "death");
		Example.Shoot(2, "Head", "Kill");
		Example.Shoot(1, "Head", "Kill");
		Example.Wait(3.6f);
		Assert.Equal("idleEat", Clip(goat));
		Assert.True(cow == null);
	}

	[Fact]
	public void LastKillCompletesTheLevelAndUnlocksTheNext() {
		var game = Level(1);
		var ads = AndroidAdMobBannerInterstitial.Shown;
		// The saved Levelno goes to 2 and an interstitial shows as soon as the second kill lands.
		// The complete panel comes 3 s later, and restarting keeps the progress.
		KillLevelOne();
		Assert.Equal(2, PlayerPrefs.GetInt("Levelno"));
		Assert.Equal(ads + 1, AndroidAdMobBannerInterstitial.Shown);
		EndsWith("GameCompleteGUI", 3);
		Restart();
		Assert.Equal(2, PlayerPrefs.GetInt("Levelno"));
	}

	[Fact]
	public void ReplayingALowerLevelKeepsProgressAndShowsOneAdEvenIfTheGameEnds() {
		var game = Level(1, 5);
		var ads = AndroidAdMobBannerInterstitial.Shown;
		KillLevelOne();
		// The level is completed and then GameOver is sent by hand. The saved progress stays at 5
		// rather than dropping to 2, and only one interstitial shows for both endings.
		Find("GameManager").SendMessage("GameOver");
		Assert.Equal(5, PlayerPrefs.GetInt("Levelno"));
		Assert.Equal(ads + 1, AndroidAdMobBannerInterstitial.Shown);
	}

	[Fact]
	public void ChildRunsToItsTargetAndBothAdultsCrouch() {
		Level(1);
		var child = Find("child");
		// The child waits about 9.5 s (still at z = -10 at 9.4 s), then runs at about 5 units a
		// second while both adults crouch. It is destroyed within 2 units of its target.
		Example.Wait(9.4f);
		Assert.Equal(-10, child.transform.position.z);
		Assert.Null(Clip(Find("man")));
		Example.Wait(0.2f);
		var start = child.transform.position.z;
		Example.Wait(1);
		Assert.InRange(child.transform.position.z - start, 4.8f, 5.2f);
		Assert.Equal("run", Clip(child));
		Assert.Equal("crouch", Clip(Find("man")));
		Assert.Equal("crouch", Clip(Find("woman")));
		Until(() => child == null, 4);
		Assert.True(Vector3.Distance(child.transform.position, Find("child_Target").transform.position) < 2);
	}
}
