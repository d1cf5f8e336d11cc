/*
 * Drives the play scenes through the Game harness and checks what the player would see. Each test
 * opens a Game in a using block and steers it with text commands passed to Do, such as clicks,
 * drags and waits. It also calls the static Game.Drag directly. It then checks both the screen
 * text that Do returns and the live singletons and objects. Time moves only through Engine.Frame,
 * Engine.Run, Game.RunUntil or a "wait" command, so each assertion depends on how much simulated
 * time came before it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs of the play scenes, each as the player reaches it from the example host. With seed 1
/// the drag from (300, 300) to (450, 650) wins level 1, the same drag then misses level 2.
/// </summary>
public class PlayJobs
{
    /// <summary>
    /// Kept as a Do command so that tests can chain it. A second use after one win is what produces
    /// the miss in ALostLandingCountsATry and HomeGoesToTheMenuAndPlayRetries.
    /// </summary>
    const string Win = "drag 300 300 450 650";

    [Fact]
    public void PlayLoadsTheModeWithItsTwoPieces()
    {
        // Every test in this file works inside one such block and reads static singletons such as
        // GameController.instance only while the block is open.
        using (Game game = new Game())
        {
            string screen = game.Do("click _btnPlay");
            Assert.Contains("analytics: screen play map Level", screen);
            // The screen is a text dump of labelled fields. The HieghtScore line tracks the level
            // number, not the model's HightScore field: after one win it reads 2 while HightScore
            // is 1.
            Assert.Contains("[1Level]\nScore: 0/50 Flip\nIsLevel: LEVEL\nHieghtScore: 1\nTries: TRIES 0\n", screen);
            // Assert.Same checks identity, so the game's model is the same object as
            // Game.State.Modes[0], not a copy. Changes made during play therefore show up in
            // Game.State.
            Assert.Same(Game.State.Modes[0], GameController.instance.model);
            MapInfo start = Game.State.Modes[0].MapInfo[0];
            // At start exactly two pieces exist, named by their index. The piece at index 2
            // appears only after a win.
            Assert.Equal("0", Game.Piece(0).name);
            Assert.Equal("1", Game.Piece(1).name);
            Assert.Null(Game.Piece(2));
            Assert.Equal(new Vector3(start.PositionX, start.PositionY, start.PositionZ), Game.Bottle.transform.position);
            Assert.NotNull(MainMenuController.Instance);
        }
    }

    [Fact]
    public void DragThrowsTheBottleWithTheDragsPower()
    {
        using (Game game = new Game())
        {
            game.Do("click _btnPlay");
            Vector3 before = Game.Bottle.transform.position;
            // This drag is about 58 pixels long (50 across, 30 up), which is too short to throw.
            // After a frame the bottle is still in Start and has not moved.
            Game.Drag(300, 300, 350, 330);
            Engine.Frame();
            Assert.Equal(StatusBottle.Start, AddForceForObject.instance.sttBot);
            Assert.Equal(before, Game.Bottle.transform.position);
            Game.Drag(300, 300, 450, 650);
            // Power is the drag length times 90. Here sqrt(150² + 350²) ≈ 380.8, which gives about
            // 34,271, compared to one decimal place.
            Assert.Equal(Vector3.Distance(new Vector3(300, 300, 0), new Vector3(450, 650, 0)) * 90, AddForceForObject.instance._power, 1);
            // After 0.2 s the bottle is flying, has risen more than half a unit and moved right.
            // Its path has also been sampled at least ten times into ListTempTG.
            Engine.Run(0.2f);
            Assert.Equal(StatusBottle.Fly, AddForceForObject.instance.sttBot);
            Assert.True(Game.Bottle.transform.position.y > before.y + 0.5f);
            Assert.True(Game.Bottle.transform.position.x > before.x);
            Assert.True(AddForceForObject.instance.ListTempTG.Count >= 10);
        }
    }

    [Fact]
    public void AWonLandingAdvancesAndPlayGoesOn()
    {
        using (Game game = new Game())
        {
            game.Do("click _btnPlay");
            // One win plays the win sound, raises the score to 1 and shows a message. The test
            // accepts any entry of PraiseTexts.
            string screen = game.Do(Win);
            Assert.Contains("sound: win", screen);
            Assert.Contains("Score: 1/50 Flip\nIsLevel: LEVEL\nHieghtScore: 2\nTries: TRIES 0\nMessage: ", screen);
            Assert.Contains(InitializeGame.PraiseTexts, t => screen.Contains("Message: " + t + "\n"));
            ModesDetail level = Game.State.Modes[0];
            // The level moves to 2, and both Flip and HightScore count the single win.
            Assert.Equal(2, level.Level);
            Assert.Equal(1, Game.State.Flip);
            Assert.Equal(1, level.HightScore);
            // A win spawns the next piece, index 2.
            Assert.Equal("2", Game.Piece(2).name);
            MapInfo won = level.MapInfo[0];
            Assert.True(won.IsWinThisLevel);
            // The winning drag's endpoints and its recorded path are stored on the won map entry.
            // AWonThrowIsReplayedAndHintedOnTheNextVisit replays and hints from these values.
            Assert.Equal(new[] { 300f, 300f, 450f, 650f }, new[] { won.vector1X, won.vector1Y, won.vector2X, won.vector2Y });
            Assert.True(won.ListTemp.Count > 10);
            // The bottle's particle object is on after a win and off after a loss, as the next
            // test checks.
            Assert.True(Game.Bottle.GetComponent<CheckEvenForBottle>().patical.activeSelf);
            Assert.Equal(GameOver.Playing, GameController.instance.isDie);
            // After a win the camera's x follows the bottle, to two decimal places.
            Assert.Equal(Game.Bottle.transform.position.x, Camera.main.transform.position.x, 2);
            // A different drag wins level 2, which takes the shown level to 3.
            screen = game.Do("drag 300 300 380 620");
            Assert.Contains("HieghtScore: 3\n", screen);
        }
    }

    [Fact]
    public void ALostLandingCountsATry()
    {
        using (Game game = new Game())
        {
            // Do runs its commands in order, so the game is already on level 2 when the camera
            // position is read.
            game.Do("click _btnPlay", Win);
            Vector3 camera = Camera.main.transform.position;
            // The same drag now misses. Tries rise to 1, score and level stay, and the message
            // comes from MissTexts.
            string screen = game.Do(Win);
            Assert.Contains("sound: fail", screen);
            Assert.Contains("Score: 1/50 Flip\nIsLevel: LEVEL\nHieghtScore: 2\nTries: TRIES 1\nMessage: ", screen);
            Assert.Contains(InitializeGame.MissTexts, t => screen.Contains("Message: " + t + "\n"));
            // A loss sets GameOver.Die and puts the camera into its Fail status, moving it away
            // from where it was.
            Assert.Equal(GameOver.Die, GameController.instance.isDie);
            Assert.Equal(StatusCamera.Fail, CameraFollow.instance.sttCam);
            Assert.NotEqual(camera, Camera.main.transform.position);
            Assert.False(Game.Bottle.GetComponent<CheckEvenForBottle>().patical.activeSelf);
        }
    }

    [Fact]
    public void WindBlowsInCityModeAndHoldsWhileALandingSettles()
    {
        using (Game game = new Game())
        {
            // Select is called before Play to choose the mode that this test expects to have a
            // WindController.
            game.Select(7);
            string screen = game.Do("click _btnPlay");
            WindController wind = WindController.instance;
            float strength = wind.windStrength;
            // The rolled strength lies within ±0.5 and is shown multiplied by 4. GioXuoi is active
            // for positive wind and GioNguoc for zero or negative wind, so exactly one of them
            // shows.
            Assert.InRange(strength, -0.5f, 0.5f);
            Assert.Contains("WindStrength: Wind: " + strength * 4 + "\n", screen);
            Assert.Equal(strength > 0, wind.GioXuoi.activeSelf);
            Assert.Equal(strength <= 0, wind.GioNguoc.activeSelf);
            Game.Drag(300, 300, 400, 500);
            Rigidbody rb = Game.Bottle.GetComponent<Rigidbody>();
            Engine.Run(0.2f);
            // Once the landed bottle stands still, wind strength is 0, so no push acts while the
            // landing is judged.
            Game.RunUntil(() => rb.velocity == Vector3.zero);
            Engine.Frame();
            Assert.Equal(0, wind.windStrength);
            // Still rocking at the first check, so the check starts again.
            rb.velocity = new Vector3(1, 0, 0);
            // The velocity set above means the bottle was still moving at the first check. After
            // zeroing it, the 2 s wait lets a later check pass. The win then restores the strength
            // rolled at start.
            Engine.Run(0.2f);
            rb.velocity = Vector3.zero;
            Assert.Contains("sound: win", game.Do("wait 2"));
            Assert.Equal(strength, wind.windStrength);
        }
    }

    [Fact]
    public void WindPushesAFlyingBottleAtAnyFrameRate()
    {
        // Three runs use the same straight vertical drag, so only wind sign and frame rate change:
        // leftward at 60 fps, rightward at 60 fps, and rightward at 120 fps.
        float[] x = new float[3];
        for (int i = 0; i < 3; i++)
        {
            using (Game game = new Game())
            {
                game.Select(7);
                game.Do("click _btnPlay");
                WindController.instance.windStrength = i == 0 ? -0.5f : 0.5f;
                Application.targetFrameRate = i == 2 ? 120 : 60;
                Game.Drag(300, 300, 300, 800);
                Engine.Run(1f);
                x[i] = Game.Bottle.transform.position.x;
            }
        }
        // Rightward wind must carry the bottle more than 0.1 units further than leftward wind.
        // Doubling the frame rate must not change the x reached after 1 s, to two decimals.
        Assert.True(x[1] > x[0] + 0.1f);
        Assert.Equal(x[1], x[2], 2);
    }

    [Fact]
    public void DroneStopsUnderTheBottleAndMovesOnWhenItLeaves()
    {
        using (Game game = new Game())
        {
            game.Select(8);
            game.Do("click _btnPlay");
            GameObject drone = Object.FindObjectOfType<GroundMove>().gameObject;
            // An iTween component is present while the drone moves, and its removal is how the
            // test detects a stop.
            Assert.NotNull(drone.GetComponent<iTween>());
            Vector3 moving = drone.transform.position;
            Engine.Run(0.5f);
            Assert.NotEqual(moving, drone.transform.position);
            Game.Drag(300, 300, 400, 850);
            // The throw lands on the drone, so running until the iTween is gone confirms that the
            // drone stopped under the bottle.
            Game.RunUntil(() => drone.GetComponent<iTween>() == null);
            // Another collider leaving does not start it again.
            drone.GetComponent<GroundMove>().OnCollisionExit(new Collision { collider = Engine.LiveObjects().Single(o => o.name == "Floor").GetComponent<Collider>() });
            // The drone must stay in place through the 0.9 s wait that ends in the win.
            Vector3 stopped = drone.transform.position;
            string screen = game.Do("wait 0.9");
            Assert.Contains("sound: win", screen);
            Assert.Equal(stopped, drone.transform.position);
            Engine.Run(0.5f);
            Assert.Equal(0.09f, Game.Bottle.transform.position.x, 3);
            // A second later a new iTween exists, so the drone moves again. The bottle is back at
            // the height of this mode's first map entry.
            Engine.Run(1f);
            Assert.NotNull(drone.GetComponent<iTween>());
            Assert.Equal(Game.State.Modes[8].MapInfo[0].PositionY, Game.Bottle.transform.position.y, 3);
        }
    }

    [Fact]
    public void AWonThrowIsReplayedAndHintedOnTheNextVisit()
    {
        using (Game game = new Game())
        {
            game.Select(1);
            // One win followed by the menu leaves IsWinThisLevel set on the first entry. The next
            // Play reads this flag to show the record.
            game.Do("click _btnPlay", "drag 300 300 300 800", "click _btnGotoMenu");
            MapInfo won = Game.State.Modes[1].MapInfo[0];
            Assert.True(won.IsWinThisLevel);
            // Play is called on the menu controller directly rather than through Do, so the test
            // advances time itself until the hint clone exists.
            MainMenuController.Instance._btnPlay();
            Game.RunUntil(() => Engine.LiveObjects().Any(o => o.name == "Hint(Clone)"));
            GameController play = GameController.instance;
            Assert.True(play.isShowRecord);
            // EndPos is the stored drag end. The hint starts at the stored drag start.
            Assert.Equal(new Vector3(300, 800, 0), play.EndPos);
            GameObject ghost = Engine.LiveObjects().Single(o => o.name == "RecordBottle(Clone)");
            GameObject hint = Engine.LiveObjects().Single(o => o.name == "Hint(Clone)");
            Assert.Equal(new Vector3(300, 300, 0), hint.transform.position);
            Engine.Run(0.5f);
            // Half a second in, the ghost sits on one of the recorded points. The first point is
            // left out of the check.
            Assert.Contains(won.ListTemp.Skip(1), p => new Vector3(p.TempX, p.TempY, p.TempZ) == ghost.transform.position);
            Engine.Run(0.4f);
            Assert.Equal(new Vector3(300, 800, 0), hint.transform.position);
            // Running for one fixed step per recorded point outlasts the replay, after which both
            // clones are destroyed. Unity's overloaded == makes a destroyed object compare equal
            // to null.
            Engine.Run(won.ListTemp.Count * Time.fixedDeltaTime);
            Assert.True(ghost == null);
            Assert.True(hint == null);
            // againImage spawns a new hint, which again reaches the drag end after 0.8 s.
            Object.FindObjectOfType<SuggestController>().againImage();
            Engine.Frame();
            hint = Engine.LiveObjects().Single(o => o.name == "Hint(Clone)");
            Engine.Run(0.8f);
            Assert.Equal(new Vector3(300, 800, 0), hint.transform.position);
        }
    }

    [Fact]
    public void HomeGoesToTheMenuAndPlayRetries()
    {
        using (Game game = new Game())
        {
            // The first Win clears level 1 and the second misses level 2, and then Play is pressed
            // again.
            game.Do("click _btnPlay", Win, Win);
            GameController first = GameController.instance;
            string screen = game.Do("click _btnPlay");
            Assert.Contains("[1Level]\nScore: 1/50 Flip\nIsLevel: LEVEL\nHieghtScore: 2\nTries: TRIES 1\n", screen);
            // Play loads a new controller: the earlier one compares equal to null, and the new one
            // starts in Playing with the one try kept.
            Assert.True(first == null);
            Assert.Equal(GameOver.Playing, GameController.instance.isDie);
            // The bottle restarts at the second map entry, which is the start of level 2.
            Assert.Equal(Game.State.Modes[0].MapInfo[1].PositionX, Game.Bottle.transform.position.x);
            // The menu shows the mode name with the kept score and level. InitializeGame.Instance
            // is the instance found live in the scene.
            Assert.Contains("[MainMenu]\nNameMode: Level Mode\nScore: 1/50 Flip\nIsLevel: LEVEL\nHieghtScore: 2\n", game.Do("click _btnGotoMenu"));
            Assert.Same(InitializeGame.Instance, Object.FindObjectOfType<InitializeGame>());
        }
    }
}
