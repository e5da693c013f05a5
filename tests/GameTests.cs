/*
 * These xUnit tests play the game through the same typed commands as the example and check the
 * state that results. Each test's constructor calls Program.Start, which resets the shared static
 * engine and loads the menu. Because the scene, time and input are all static, parallel test runs
 * are disabled so tests cannot disturb each other. Helper methods run commands, look up components
 * by object name and read the text box.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh, as the example does, and plays it with the example's commands.
public class GameTests {
	public GameTests() {
		Program.Start();
	}

	static void Run(params string[] commands) {
		foreach (var command in commands) Program.Command(command);
	}

	static T Get<T>(string name) {
		// Find skips inactive objects and those no longer in the scene, so this gets only live
		// objects.
		return GameObject.Find(name).GetComponent<T>();
	}

	// The text box's text, or null while the box is hidden.
	static string Shown() {
		var value = GameObject.Find("TextBoxValue");
		// A null result means the TextBoxValue object is inactive or gone.
		return value == null ? null : value.GetComponent<Text>().text;
	}

	// Level 1, once its starting comment is over.
	static void Level1() {
		// A wait of 6 seconds is 300 frames, enough time for the starting comment to play out.
		Run("click NewGameBtn_Click", "wait 6");
	}

	[Fact]
	public void MenuStartsANewGameOrQuits() {
		Run("click NewGameBtn_Click");
		Assert.Equal(1, Application.loadedLevel);
		// This resets the game so the exit button is clicked from a fresh menu.
		Program.Start();
		Run("click ExitGameBtn_Click");
		Assert.True(Application.quit);
	}

	[Fact]
	public void LevelFitsTheViewAndTypesItsPausedCommentPageByPage() {
		Run("click NewGameBtn_Click");
		var camera = GameObject.Find("Main Camera");
		Assert.Equal(new Vector3(16, 16, -10), camera.transform.position);
		Assert.Equal(16, camera.camera.orthographicSize);
		Assert.Equal(new Vector3(32, 32, 1), GameObject.Find("Sky").transform.localScale);
		Assert.Equal(new Vector2(32, 32), Get<Renderer>("Sky").sharedMaterial.mainTextureScale);
		Assert.Equal(new Vector2(0, -50), Physics2D.gravity);
		Assert.Equal("W", Shown());
		Assert.Equal(0, Time.timeScale);
		Assert.True(Get<AudioSource>("TextBox").isPlaying);
		// After a single 0.02 s frame, the text shown is expected to have grown by one character.
		Run("wait 0.02");
		Assert.Equal("We", Shown());
		// The press command runs one frame with Skip held down, and the wait adds another. The
		// text then shows "F", the first letter of the second page after the % separator.
		Run("press Skip", "wait 0.02");
		Assert.Equal("F", Shown());
		Run("wait 5");
		Assert.Null(Shown());
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PlayerRunsUpToMaxSpeedTurnsAndJumpsOnlyFromTheGround() {
		Level1();
		var player = Get<PlayerControl>("Player");
		// This is 50 frames with the axis held at 1.
		Run("hold Horizontal 1", "wait 1");
		Assert.Equal(player.maxSpeed, player.rigidbody2D.velocity.x);
		Assert.True(player.facingRight);
		player.horizontalReversed = true;
		Run("wait 1");
		Assert.Equal(-player.maxSpeed, player.rigidbody2D.velocity.x);
		Assert.False(player.facingRight);
		Assert.Equal(-1, player.transform.localScale.x);
		Run("hold Horizontal 0", "wait 0.5", "hold Vertical 1");
		Assert.True(player.jump);
		Assert.True(player.GetComponents<AudioSource>()[0].isPlaying);
		// The Player is in the air 0.1 s after its jump, so holding Vertical again must not set
		// jump.
		Run("hold Vertical 0", "wait 0.1", "hold Vertical 1");
		Assert.False(player.jump);
	}

	[Fact]
	public void SpikesKillThePlayerAndTheEndOfTheirCommentResetsTheLevel() {
		Level1();
		Run("hold Horizontal 1", "enter Key", "enter Lock", "enter Sign", "hold Horizontal 0", "wait 0.5");
		// The fireballs are captured before the death so that the reset can be checked on these
		// same objects.
		var fireballs = Object.FindObjectsOfType<FireballMovement>();
		var spikes = Get<DeathTrigger>("Spikes");
		spikes.triggerOnce = true;
		spikes.resetTrigger = false;
		Run("enter Spikes");
		var player = Get<PlayerControl>("Player");
		Assert.False(player.playerAlive);
		Assert.False(player.GetComponent<PolygonCollider2D>().enabled);
		Assert.Equal("O", Shown());
		Assert.Equal(0, Time.timeScale);
		Run("wait 4");
		Assert.True(player.playerAlive);
		// The reset returns the Player to x 2, where Level places it.
		Assert.Equal(2, player.transform.position.x);
		Assert.False(Get<PlayerState>("Player").hasKey);
		Assert.True(Get<Renderer>("Key").enabled);
		Assert.True(Get<DoorTrigger>("Door").locked);
		Assert.True(Get<Collider2D>("Sign").enabled);
		Assert.All(fireballs, f => Assert.False(f.gameObject.activeInHierarchy));
		// Once the reset has run, the spikes are meant to stay inert, because triggerOnce is set
		// and resetTrigger is cleared.
		Run("enter Spikes");
		Assert.True(player.playerAlive);
	}

	[Fact]
	public void KeyOpensTheLockAndTheDoorLeadsToLevel2() {
		Level1();
		var door = Get<DoorTrigger>("Door");
		Run("enter Lock");
		Assert.True(door.locked);
		Run("enter Key", "enter Lock");
		Assert.False(door.locked);
		Assert.Equal("open", door.GetComponent<SpriteRenderer>().sprite.name);
		Run("enter Door");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("A", Shown());
	}

	[Fact]
	public void BrokenLockLocksTheDoorAndRegistersItsBug() {
		Level1();
		Run("enter Key", "enter Lock", "enter BrokenLock");
		Assert.True(Get<DoorTrigger>("Door").locked);
		Assert.Equal(1, Get<BugReport>("BugReport").bugCount);
	}

	[Fact]
	public void EmitterFiresEachPeriodTheWayItFacesAndFireballsVanishPast40() {
		Level1();
		var fired = Object.FindObjectsOfType<FireballMovement>();
		float x = fired[0].transform.position.x;
		Run("wait 1");
		Assert.Equal(fired.Length + 1, Object.FindObjectsOfType<FireballMovement>().Length);
		Assert.True(Get<AudioSource>("Emitter").isPlaying);
		// Over the 50 frames of one second, the first fireball is expected to travel 8 units
		// toward -x, give or take 0.01.
		Assert.InRange(fired[0].transform.position.x, x - 8.01f, x - 7.99f);
		Run("wait 10");
		Assert.False(fired[0].gameObject.activeInHierarchy);
	}

	[Fact]
	public void BugsCountOnceAndTheEndScreenSaysHowManyThenThanks() {
		Level1();
		Run("enter Bug", "enter Bug", "enter Switch");
		Assert.Equal("A", Shown());
		Run("wait 1");
		// The precision argument of 3 compares the values to three decimal places.
		Assert.Equal(1.5f, GameObject.Find("Key").transform.position.y, 3);
		Run("enter Pit", "wait 1");
		Assert.Equal(4f, GameObject.Find("Key").transform.position.y, 3);
		Run("enter Key", "enter Lock", "enter Door", "enter Exit");
		Assert.Equal("You found 1 bugs.", Get<Text>("Result").text);
		// This is 155 frames, just over 3 seconds.
		Run("wait 3.1");
		Assert.Equal("Thanks for playing", Get<Text>("Result").text);
		Assert.True(Get<AudioSource>("Music").isPlaying);
		Assert.NotNull(GameObject.Find("BugReport"));
	}

	[Fact]
	public void SignShowsOnceUntilAResetArmsItAndThePitIsNotSeen() {
		Level1();
		Run("enter Sign", "wait 8");
		Assert.Null(Shown());
		Run("enter Switch");
		Assert.Null(Shown());
		Run("enter Pit", "enter Sign");
		Assert.Equal("A", Shown());
		// Screen lists only enabled renderers, so the absence of Pit means its renderer is
		// disabled.
		Assert.DoesNotContain("Pit", Program.Screen());
	}
}
