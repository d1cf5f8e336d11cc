/*
 * Checks, one rule at a time, the behaviour the play tests depend on. These rules are course
 * layout and each mode's piece pool, what counts as an upright landing, floor and trigger
 * failures, how Impossible and Challenge modes reset, the power cap, each mode's shortest throw,
 * the shop's price check and the save format. Most tests press Play and then either Drop the
 * bottle at a computed point with a tilt or Drag by given pixels, reading the result from the
 * sound line of the returned screen. The helpers Above and Throws are called only inside an open
 * Game after Play, because they read spawned pieces and AddForceForObject.instance.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class Rules
{
    [Fact]
    public void CourseHas225PiecesGrowingByTheRolledGaps()
    {
        using (Game game = new Game())
        {
            // Table and Challenge modes are checked in the same way, and each must produce at
            // least one wide gap.
            foreach (ModelID mode in new[] { ModelID.TableMode, ModelID.ChallengeMode })
            {
                List<MapInfo> course = InitializeGame.Instance.CreateMap(mode);
                // A course has 225 entries with IDs 0 to 224 in order, and the first entry sits at
                // x 0.
                Assert.Equal(Enumerable.Range(0, 225), course.Select(m => m.ID));
                Assert.Equal(0, course[0].PositionX);
                bool wide = false;
                for (int i = 1; i < 225; i++)
                {
                    float gap = course[i].PositionX - course[i - 1].PositionX;
                    // After a TuLanh or _7_4 piece the next gap is 2.5 to 4.5 units. After any
                    // other piece it is 1.5 to 4 units. The 1e-3 slack allows for float rounding.
                    if (course[i - 1].Type == TypeGround.TuLanh || course[i - 1].Type == TypeGround._7_4)
                    {
                        Assert.InRange(gap, 2.5f - 1e-3f, 4.5f + 1e-3f);
                        wide = true;
                    }
                    else
                        Assert.InRange(gap, 1.5f - 1e-3f, 4f + 1e-3f);
                    // A freshly built course has no recorded flight paths.
                    Assert.Empty(course[i].ListTemp);
                }
                // Requiring a wide gap ensures the first branch above was actually exercised.
                Assert.True(wide);
            }
        }
    }

    /// <summary>
    /// Draws 400 types for one piece index and mode and keeps the distinct ones. The tests treat
    /// 400 draws as enough to see every type in the pool.
    /// </summary>
    static HashSet<TypeGround> Pool(ModelID mode, int index)
    {
        HashSet<TypeGround> pool = new HashSet<TypeGround>();
        for (int i = 0; i < 400; i++)
            pool.Add(InitializeGame.Instance.RandomTypeGround(index, mode));
        return pool;
    }

    /// <summary>
    /// Returns every TypeGround whose name starts with the prefix, for example every "_7_" type for
    /// Challenge mode.
    /// </summary>
    static IEnumerable<TypeGround> Named(string prefix)
    {
        return System.Enum.GetValues(typeof(TypeGround)).Cast<TypeGround>().Where(t => t.ToString().StartsWith(prefix));
    }

    [Fact]
    public void EachModeDrawsFromItsOwnPool()
    {
        using (Game game = new Game())
        {
            Assert.True(Pool(ModelID.Level, 0).SetEquals(Named("_1_")));
            Assert.True(Pool(ModelID.Impossible, 0).SetEquals(Named("_3_")));
            Assert.True(Pool(ModelID.Zenmode, 0).SetEquals(Named("_4_")));
            Assert.True(Pool(ModelID.SpaceMode, 0).SetEquals(Named("_5_")));
            Assert.True(Pool(ModelID.ChallengeMode, 0).SetEquals(Named("_7_")));
            // City mode's pool depends on the index: at 19 it has only five "_8_" types, and at 20
            // it has all of them.
            Assert.True(Pool(ModelID.CityMode, 19).SetEquals(new[] { TypeGround._8_1, TypeGround._8_2, TypeGround._8_10, TypeGround._8_13, TypeGround._8_14 }));
            Assert.True(Pool(ModelID.CityMode, 20).SetEquals(Named("_8_")));
            // Table mode's pool changes with the index. At 9 it has 14 types. From 10 it adds
            // TuLanh and CuSac. At 50 it is a set of nine types, and at 100 it is LoaThung alone.
            HashSet<TypeGround> first = Pool(ModelID.TableMode, 9);
            Assert.Equal(14, first.Count);
            Assert.DoesNotContain(TypeGround.TuLanh, first);
            Assert.DoesNotContain(TypeGround.CuSac, first);
            Assert.True(Pool(ModelID.TableMode, 10).SetEquals(first.Concat(new[] { TypeGround.TuLanh, TypeGround.CuSac })));
            Assert.True(Pool(ModelID.TableMode, 50).SetEquals(new[] { TypeGround.CuSac, TypeGround.LoViSong, TypeGround.LoaThung, TypeGround.TuSach, TypeGround.BinhDung, TypeGround.Lamp, TypeGround.DenVuongDo, TypeGround.DenVuongVang, TypeGround.LoViSongNew }));
            Assert.True(Pool(ModelID.TableMode, 100).SetEquals(new[] { TypeGround.LoaThung }));
            // Each mode whose list holds a single entry uses a type from Table mode's early pool.
            // That entry has the same Z, rotation, scale and bottle offset as a Table course gives
            // the same type. The first ten entries of 100 courses are searched for the match.
            foreach (ModesDetail single in Game.State.Modes.Where(m => m.MapInfo.Count == 1))
            {
                MapInfo piece = single.MapInfo[0];
                Assert.Contains(piece.Type, first);
                MapInfo same = Enumerable.Range(0, 100).SelectMany(i => InitializeGame.Instance.CreateMap(ModelID.TableMode).Take(10)).First(m => m.Type == piece.Type);
                Assert.Equal(new[] { same.PositionZ, same.RotionX, same.ScaleX, same.PotisionBottle }, new[] { piece.PositionZ, piece.RotionX, piece.ScaleX, piece.PotisionBottle });
            }
        }
    }

    /// <summary>The target piece's top, where a bottle dropped on it lands.</summary>
    static Vector3 Above(int id)
    {
        // Reads the spawned piece's map entry, so the piece with this index must exist.
        MapInfo map = Game.Piece(id).map;
        return new Vector3(map.PositionX, map.PositionY + 1, map.PositionZ);
    }

    [Fact]
    public void ALandingIsUprightWithin30DegreesOfZ()
    {
        // Tilts of 29 and 331 are within 30° of upright on either side and win. Tilts of 31 and
        // 329 fall outside and fail.
        float[] tilts = { 29, 331, 31, 329 };
        for (int i = 0; i < tilts.Length; i++)
        {
            using (Game game = new Game())
            {
                game.Do("click _btnPlay");
                string screen = game.Drop(Above(1), tilts[i]);
                Assert.Contains(i < 2 ? "sound: win" : "sound: fail", screen);
            }
        }
        using (Game game = new Game())
        {
            // Upright on the piece's edge, with the ground probe beside it.
            game.Do("click _btnPlay");
            Assert.Contains("sound: fail", game.Drop(Above(1) + new Vector3(0.82f, 0, 0), 0));
        }
    }

    [Fact]
    public void OnlyTheTargetPieceCountsAndLevelsWrapPast220()
    {
        using (Game game = new Game())
        {
            game.Do("click _btnPlay");
            // Landing upright on piece 0, the one the bottle starts from, still fails. Only the
            // next piece wins.
            Assert.Contains("sound: fail", game.Drop(Above(0), 0));
        }
        using (Game game = new Game())
        {
            // Past level 220 the course loops. checkLoopMap is set and piece 0 is not spawned. A
            // win on piece 2 then moves to level 222, spawns piece 3 and marks entry 1 as won.
            Game.State.Modes[0].Level = 221;
            game.Do("click _btnPlay");
            Assert.True(GameController.instance.checkLoopMap);
            Assert.Null(Game.Piece(0));
            Assert.Contains("sound: win", game.Drop(Above(2), 0));
            Assert.Equal(222, Game.State.Modes[0].Level);
            Assert.NotNull(Game.Piece(3));
            Assert.True(Game.State.Modes[0].MapInfo[1].IsWinThisLevel);
        }
    }

    [Fact]
    public void TheFloorAndTriggersFail()
    {
        using (Game game = new Game())
        {
            game.Do("click _btnPlay");
            // A drop onto the floor, away from every piece, counts one try.
            Assert.Contains("Tries: TRIES 1\n", game.Drop(new Vector3(-5, 0, 0.5f), 0));
        }
        using (Game game = new Game())
        {
            game.Do("click _btnPlay");
            GameObject trap = new GameObject("Trap");
            trap.tag = "GroundBox";
            // A GroundBox-tagged trigger one unit above the piece's top fails a drop that passes
            // through it, even though the drop would otherwise land upright on the piece.
            trap.transform.position = Above(1) + new Vector3(0, 1, 0);
            trap.AddComponent<BoxCollider>().isTrigger = true;
            Assert.Contains("sound: fail", game.Drop(Above(1) + new Vector3(0, 3, 0), 0));
        }
    }

    [Fact]
    public void ImpossibleStartsAgainOnANewCourseAfterAMiss()
    {
        using (Game game = new Game())
        {
            game.Select(2);
            // This drag wins level 1 of Impossible mode. A floor drop afterwards sets the level
            // back to 1 and builds a new list of 225 entries.
            game.Do("click _btnPlay", "drag 300 300 450 500");
            ModesDetail impossible = Game.State.Modes[2];
            List<MapInfo> course = impossible.MapInfo;
            Assert.Equal(2, impossible.Level);
            game.Drop(new Vector3(-5, 0, 0.5f), 0);
            Assert.Equal(1, impossible.Level);
            Assert.NotSame(course, impossible.MapInfo);
            Assert.Equal(225, impossible.MapInfo.Count);
        }
    }

    [Fact]
    public void ChallengeScoresLevelsClearedAndStartsOverAfter30Tries()
    {
        using (Game game = new Game())
        {
            game.Select(6);
            // Challenge mode shows SCORE and tries out of 30. After two wins a miss raises tries
            // but keeps the score. The menu then reports the best run as HIGHSCORE.
            game.Do("click _btnPlay", "drag 300 300 450 550");
            Assert.Contains("IsLevel: SCORE\nHieghtScore: 2\nTries: TRIES 0/30\n", game.Do("drag 300 300 450 550"));
            Assert.Contains("IsLevel: SCORE\nHieghtScore: 2\nTries: TRIES 1/30\n", game.Drop(new Vector3(-5, 0, 0.5f), 0));
            Assert.Contains("NameMode: Challenge Mode\nScore: 2/50 Flip\nIsLevel: HIGHSCORE\nHieghtScore: 2\n", game.Do("click _btnGotoMenu"));
            ModesDetail challenge = Game.State.Modes[6];
            // With Tries at 29, the next miss is the 30th: tries go back to 0 and the level to 1.
            challenge.Tries = 29;
            game.Do("click _btnPlay");
            Assert.Contains("Tries: TRIES 0/30\n", game.Drop(new Vector3(-5, 0, 0.5f), 0));
            Assert.Equal(1, challenge.Level);
        }
    }

    [Fact]
    public void DragPowerIsCappedAndLowThrowsAreFlattened()
    {
        using (Game game = new Game())
        {
            game.Do("click _btnPlay");
            // A 1000-pixel drag would give 1000 × 90 = 90,000, which is capped at 70,000.
            Game.Drag(0, 0, 1000, 0);
            Assert.Equal(70000, AddForceForObject.instance._power);
            Assert.Equal(new Vector3(100, 95, 0), AddForceForObject.instance.posAddforce);
            Game.Drag(300, 300, 500, 500);
            // posAddforce does not scale with the drag: a 200-by-200 drag and a steep 60-by-200
            // drag each give their own fixed vector.
            Assert.Equal(new Vector3(20, 95, 0), AddForceForObject.instance.posAddforce);
            Game.Drag(300, 300, 360, 500);
            Assert.Equal(new Vector3(30, 100, 0), AddForceForObject.instance.posAddforce);
        }
    }

    static bool Throws(float length)
    {
        // Drags straight up by the given length, runs one frame and reports whether the bottle
        // took off.
        Game.Drag(300, 300, 300, 300 + length);
        Engine.Frame();
        return AddForceForObject.instance.sttBot == StatusBottle.Fly;
    }

    [Fact]
    public void ADragTooWeakForTheModeThrowsNothing()
    {
        using (Game game = new Game())
        {
            game.Do("click _btnPlay");
            // Level mode's shortest throw lies between 80 and 120 pixels, a power of 7,200 to
            // 10,800. The mode chosen by Select(9) needs between 120 and 140 pixels.
            Assert.False(Throws(80));
            Assert.True(Throws(120));
            // Going to the menu lets Select change the mode before the second Play.
            game.Do("click _btnGotoMenu");
            game.Select(9);
            game.Do("click _btnPlay");
            Assert.False(Throws(120));
            Assert.True(Throws(140));
        }
    }

    [Fact]
    public void TooFewFlipsBuyNothing()
    {
        using (Game game = new Game())
        {
            // Four coin clicks give 40 flips, below the 50 that the fifth bottle costs. The
            // purchase plays the alert sound and leaves flips, the bottle's IsActive flag and
            // CountBottle unchanged.
            game.Do("click _btnGetCoin", "click _btnGetCoin", "click _btnGetCoin", "click _btnGetCoin", "click _btnOpenShop");
            string screen = game.Do("click _btnBuyBottle 5");
            Assert.Contains("sound: alert", screen);
            Assert.Contains("Score: 40/50 Flip\n", screen);
            Assert.Contains("Price5: 50 Flips\n", screen);
            Assert.False(Game.State.ListBottles[5].IsActive);
            Assert.Equal(1, Game.State.CountBottle);
        }
    }

    [Fact]
    public void TheSaveIsEncryptedAndAnEmptyOrUnreadableOneGivesAFreshGame()
    {
        using (Game game = new Game())
        {
            // Changing mode writes the save. The stored string decrypts through Security.Decrypt,
            // and also reads back through StStorageLocal.get, to the JSON of Game.State, and the
            // plain key name "Modes" does not appear in it.
            game.Do("click _btnGetCoin", "click _btnChangeModes");
            string stored = PlayerPrefs.GetString(SaveLoadDataManager.AutoSaveKey);
            Assert.Equal(JsonUtility.ToJson(Game.State), Security.Decrypt(stored));
            Assert.Equal(JsonUtility.ToJson(Game.State), StStorageLocal.get(SaveLoadDataManager.AutoSaveKey));
            Assert.DoesNotContain("Modes", stored);
            // A save that cannot be decrypted makes Restart start a fresh game: zero flips, ten
            // modes and Level mode in the menu.
            PlayerPrefs.SetString(SaveLoadDataManager.AutoSaveKey, "not a save");
            game.Restart();
            Assert.Equal(0, Game.State.Flip);
            Assert.Equal(10, Game.State.Modes.Count);
            Assert.Contains("NameMode: Level Mode\n", game.Host.Screen());
            game.Do("click _btnGetCoin", "click _btnChangeModes");
            // An empty stored save also gives a fresh game, with the full list of 20 bottles.
            PlayerPrefs.SetString(SaveLoadDataManager.AutoSaveKey, "");
            game.Restart();
            Assert.Equal(0, Game.State.Flip);
            Assert.Equal(20, Game.State.ListBottles.Count);
        }
    }
}
