/*
 * Drives each main-menu job through the host's text commands and checks both the printed screen
 * and the live game state. Every test builds its own Game, so it gets a fresh engine world and a
 * temporary data folder, which is deleted when the using block ends. Saving is checked by reading
 * SaveLoadDataManager or PlayerPrefs, or by Restart, which saves PlayerPrefs and builds a new host
 * on the same folder. Sound, links, sharing and ads show up only as printed lines, so the tests
 * look for those lines in the screen text.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs of the main menu, each as the player reaches it from the example host.</summary>
public class MenuJobs
{
    [Fact]
    public void StartShowsAFreshGame()
    {
        using (Game game = new Game())
        {
            string screen = game.Host.Screen();
            // A fresh start shows Level Mode, 0 of the 50 flips needed for the first shop bottle,
            // and a best of 1.
            Assert.Contains("[MainMenu]\nNameMode: Level Mode\nScore: 0/50 Flip\nIsLevel: LEVEL\nHieghtScore: 1\n", screen);
            Assert.Equal(10, Game.State.Modes.Count);
            Assert.Equal(20, Game.State.ListBottles.Count);
            // Only bottle 0 is owned at the start, so its index is the only one the filter
            // returns.
            Assert.Equal(new[] { 0 }, Game.State.ListBottles.Where(b => b.IsActive).Select(b => b.Index));
            Assert.Equal(6, Game.State.Modes.Count(m => m.MapInfo.Count == 225));
            Assert.Same(Game.State.ListBottles, InitializeGame.Instance._gameMode.ListBottles);
            Assert.Equal("LevelWall", MainMenuController.Instance.Wall.sprite.name);
        }
    }

    [Fact]
    public void ProgressIsKeptEncryptedForTheNextStart()
    {
        using (Game game = new Game())
        {
            game.Do("click _btnGetCoin", "click _btnChangeModes");
            string prefs = File.ReadAllText(Path.Combine(game.DataPath, "PlayerPrefs.json"));
            // The saved prefs must not contain the word Flip, so the saved state cannot be plain
            // JSON text; beyond that, this test checks nothing about the encoding.
            Assert.DoesNotContain("Flip", prefs);
            game.Restart();
            Assert.Equal(10, Game.State.Flip);
            // The flips from one video and the single mode change both survive a restart.
            Assert.Equal(ModelID.EndLess, Game.State.ModesReal);
            Assert.Contains("NameMode: EndLess Mode\nScore: 10/50 Flip\nIsLevel: HIGHSCORE\nHieghtScore: 0\n", game.Host.Screen());
        }
    }

    [Fact]
    public void ChangeModeCyclesInTheFixedOrderAndSaves()
    {
        string[] names = { "EndLess Mode", "Impossible Mode", "Zen Mode", "Space Mode", "Free Mode", "Challenge Mode", "Wind Mode", "Drone Mode", "Table Mode", "Level Mode" };
        string[] labels = { "HIGHSCORE", "HIGHSCORE", "LEVEL", "LEVEL", "HIGHSCORE", "HIGHSCORE", "LEVEL", "HIGHSCORE", "HIGHSCORE", "LEVEL" };
        using (Game game = new Game())
        {
            for (int i = 0; i < 10; i++)
            {
                string screen = game.Do("click _btnChangeModes");
                Assert.Contains("NameMode: " + names[i] + "\n", screen);
                Assert.Contains("IsLevel: " + labels[i] + "\n", screen);
                // Each click moves ModesReal on by one, modulo ten; with i = 9 the tenth click
                // gives (9 + 1) % 10 = 0, which wraps back to Level Mode.
                Assert.Equal((ModelID)((i + 1) % 10), Game.State.ModesReal);
                Assert.Same(MainMenuController.Instance.LisSprite[(i + 1) % 10], MainMenuController.Instance.Wall.sprite);
                // Every click saves at once, not only on exit.
                Assert.Equal((ModelID)((i + 1) % 10), SaveLoadDataManager.LoadData().mode.ModesReal);
            }
        }
    }

    [Fact]
    public void ModePanelOpensSlidesAndPicksAMode()
    {
        using (Game game = new Game())
        {
            MainMenuController menu = MainMenuController.Instance;
            float rest = menu.ListbtnChangeMode[9].transform.position.y;
            game.Do("click _btnOpen_BackChangeMode");
            Assert.True(menu.PanelChangeMode.activeSelf);
            // Opening the panel slides the mode buttons 1280 units down, and picking a mode slides
            // them back to where they started.
            Assert.Equal(rest - 1280, menu.ListbtnChangeMode[9].transform.position.y, 2);
            // The screen name does not follow the ModelID name: button 7 shows Wind Mode but sets
            // CityMode.
            Assert.Contains("NameMode: Wind Mode\nScore: 0/50 Flip\nIsLevel: LEVEL\n", game.Do("click _btnSelectMode 7"));
            Assert.False(menu.PanelChangeMode.activeSelf);
            Assert.Equal(rest, menu.ListbtnChangeMode[9].transform.position.y, 2);
            Assert.Equal(ModelID.CityMode, Game.State.ModesReal);
            game.Do("click _btnOpen_BackChangeMode", "click _btnSelectMode 9");
            Assert.Equal(ModelID.TableMode, Game.State.ModesReal);
            game.Do("click _btnOpen_BackChangeMode", "click _btnSelectMode 12");
            Assert.Equal(ModelID.Level, Game.State.ModesReal);
            // The same button toggles the panel, so a second click closes it without picking a
            // mode.
            game.Do("click _btnOpen_BackChangeMode", "click _btnOpen_BackChangeMode");
            Assert.False(menu.PanelChangeMode.activeSelf);
        }
    }

    [Fact]
    public void SoundAndMusicCycleThroughFourStates()
    {
        using (Game game = new Game())
        {
            MusicBackGround music = MusicBackGround.Instance;
            string[] sprites = { "SoundOffMusicOn", "SoundOnMusicOff", "SoundOffMusicOff", "SoundOnMusicOn" };
            bool[] muted = { false, true, true, false };
            bool[] heard = { false, true, false, true };
            for (int i = 0; i < 4; i++)
            {
                // Four clicks take the stored state through 1, 2, 3 and back to 0; the alert sound
                // is printed only in states 2 and 0, the states where sound is on.
                string screen = game.Do("click _btnSoundAndMusic");
                Assert.Equal(sprites[i], MainMenuController.Instance.SoundMusic.sprite.name);
                Assert.Equal(muted[i], music.MusicBg.mute);
                Assert.Equal(heard[i], screen.Contains("sound: alert"));
                Assert.Equal((i + 1) % 4, PlayerPrefs.GetInt(music.KeySoundMusic));
            }
            // A fifth click leaves state 1, which must come back after the restart along with its
            // sprite.
            game.Do("click _btnSoundAndMusic");
            game.Restart();
            Assert.Equal("SoundOffMusicOn", MainMenuController.Instance.SoundMusic.sprite.name);
        }
    }

    [Fact]
    public void ShopSellsABottleForItsPriceAndSelectsAnOwnedOne()
    {
        using (Game game = new Game())
        {
            MainMenuController menu = MainMenuController.Instance;
            string screen = game.Do("click _btnOpenShop");
            Assert.True(menu.panelShop.activeSelf);
            Assert.True(menu.listImageBottle[0].activeSelf);
            // Bottle 0 is owned from the start, so it has no price line.
            Assert.Contains("Price1: 50 Flips\n", screen);
            Assert.DoesNotContain("Price0:", screen);
            for (int i = 0; i < 5; i++)
                game.Do("click _btnGetCoin");
            Assert.Contains("Score: 50/50 Flip\n", game.Host.Screen());
            // Five videos at 10 flips each give exactly the 50 that bottle 1 costs; buying it
            // leaves 0 flips and makes 100, the price of bottle 2, the new target.
            screen = game.Do("click _btnBuyBottle 1");
            Assert.Contains("sound: buyBottle", screen);
            Assert.Contains("Score: 0/100 Flip\n", screen);
            Assert.Contains("Price2: 100 Flips\n", screen);
            Assert.True(menu.listImageBottle[1].activeSelf);
            Assert.True(SaveLoadDataManager.LoadData().mode.ListBottles[1].IsActive);
            // Clicking a bottle the player already owns selects it and closes the shop instead of
            // buying it again.
            game.Do("click _btnBuyBottle 1");
            Assert.Equal(1, Game.State.IndexBottleReal);
            Assert.False(menu.panelShop.activeSelf);
            game.Do("click _btnOpenShop", "click _btnOpenShop");
            Assert.False(menu.panelShop.activeSelf);
        }
    }

    [Fact]
    public void VideoGivesTenFlips()
    {
        using (Game game = new Game())
        {
            // One rewarded video adds 10 flips, and the ad is printed because no ad service runs.
            string screen = game.Do("click _btnGetCoin");
            Assert.Contains("ad: rewarded video played", screen);
            Assert.Contains("Score: 10/50 Flip\n", screen);
            Assert.Equal(10, Game.State.Flip);
        }
    }

    [Fact]
    public void RateAndMoreGamesOpenTheStorePages()
    {
        using (Game game = new Game())
        {
            // Application.OpenURL only prints the address, so the test reads it from the screen.
            Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.sampledev.bottleflipchallenges3d", game.Do("click _btnRate"));
            Assert.Contains("open url: https://play.google.com/store/apps/dev?id=0000000000000000000", game.Do("click _btnGameMore"));
        }
    }

    [Fact]
    public void ScreenshotIsSavedAsAPng()
    {
        using (Game game = new Game())
        {
            game.Do("click _btnScreenShot");
            // Single fails the test unless exactly one screenshot file was written.
            string png = Directory.GetFiles(game.DataPath, "screenshot*.png").Single();
            byte[] bytes = File.ReadAllBytes(png);
            // Texture2D.EncodeToPNG writes the image, so the file must begin with these four
            // bytes.
            Assert.Equal(new byte[] { 137, 80, 78, 71 }, bytes.Take(4));
            // The file name is screenshot followed by fourteen digits.
            Assert.Matches(@"screenshot\d{14}\.png$", png);
        }
    }

    [Fact]
    public void ShareSendsTheScreenshotText()
    {
        using (Game game = new Game())
            Assert.Contains("share: Become the master of flip NOW ! Good game for you...", game.Do("click _btnShare"));
    }

    [Fact]
    public void ExitQuitsAndSaves()
    {
        using (Game game = new Game())
        {
            // Application.Quit saves PlayerPrefs, so the flips earned before quitting are still
            // there after Restart.
            game.Do("click _btnGetCoin", "click _btnExit");
            Assert.True(Engine.QuitRequested);
            game.Restart();
            Assert.Equal(10, Game.State.Flip);
            // Escape quits the same way as the exit button, and the flips add up across both runs:
            // 10, then 20.
            game.Do("click _btnGetCoin", "key Escape");
            Assert.True(Engine.QuitRequested);
            game.Restart();
            Assert.Equal(20, Game.State.Flip);
        }
    }

    [Fact]
    public void MenuButtonsSlideAndDecorationsLoop()
    {
        using (Game game = new Game())
        {
            MainMenuController menu = MainMenuController.Instance;
            // At the start the exit button is 500 below its rest height of 1800, and the shop
            // button is 500 above 120.
            Assert.Equal(1800 - 500, menu.btnExit.transform.position.y, 2);
            Assert.Equal(120 + 500, menu.btnShop.transform.position.y, 2);
            MoveObj move = Object.FindObjectOfType<MoveObj>();
            float endOfFirstPass = move.transform.position.x;
            game.Do("wait 1");
            float restarted = move.transform.position.x;
            game.Do("wait 1");
            // After a second the MoveObj decoration has jumped back to a smaller x and then moves
            // right again, so its move repeats.
            Assert.True(restarted < endOfFirstPass && move.transform.position.x > restarted);
            WinMove win = Object.FindObjectOfType<WinMove>();
            float low = float.MaxValue, high = float.MinValue;
            for (int i = 0; i < 10; i++)
            {
                game.Do("wait 0.1");
                low = System.Math.Min(low, win.transform.position.y);
                high = System.Math.Max(high, win.transform.position.y);
            }
            // Sampling WinMove every 0.1 seconds for one second must show an up-and-down range of
            // 20 to 50 units.
            Assert.InRange(high - low, 20, 50);
            // hideControl slides the exit button back to its rest height within a second.
            menu.hideControl();
            game.Do("wait 1");
            Assert.Equal(1800, menu.btnExit.transform.position.y, 2);
        }
    }
}
