/*
 * Drives level 1 through Program.Play and checks the state the game's scripts leave behind. Play
 * holds the named keys for round(seconds / 0.02) frames, then releases them. The tests cover
 * movement, stairs, life and the health bar, the powerup and dodge, food and score, spawners,
 * turrets, bullets, the timer and the way to the level select. Each test begins with Fresh and
 * looks objects up with Find, Tagged and Count. Positions asserted here follow from the layout
 * Scenes.Level1 builds, such as the player starting at (5, 1) on Floor1, whose box tops out at y
 * 0.5. A key named alone is held for a single frame, so GetKeyDown sees it in exactly one frame.
 */
using UnityEngine;
using Xunit;
using static Play;

public class Level1Tests
{
    [Fact]
    public void WalkAndJump()
    {
        Fresh();
        var player = Find<MainPlayer>();
        // One second is 50 frames of walking right from the spawn at x 5, so x must pass 5, and
        // facing right keeps localScale.x at 1.
        Program.Play("D 1");
        var x = player.transform.position.x;
        Assert.True(x > 5);
        Assert.Equal(1, player.transform.localScale.x);
        Assert.True(player.walkinganim.GetBool("Walking"));
        // A single frame with no key held must clear the Walking flag.
        Program.Play("-");
        Assert.False(player.walkinganim.GetBool("Walking"));
        Program.Play("A 0.5");
        Assert.True(player.transform.position.x < x);
        Assert.Equal(-1, player.transform.localScale.x);
        // Space held for one frame must set the vertical velocity to exactly 15.
        Program.Play("Space");
        Assert.Equal(15, player.GetComponent<Rigidbody2D>().velocity.y);
    }

    [Fact]
    public void JumpAndDodgeNeedTheGround()
    {
        Fresh();
        var player = Find<MainPlayer>();
        // Raised to y 5, the GroundCheck child sits at (5, 4.5). Floor1's box spans y -0.5 to 0.5,
        // so OverlapCircle's gap is 4, far over the 0.1 radius, and neither the jump nor the dodge
        // may happen.
        player.transform.position = new Vector3(5, 5, 0);
        Program.Play("Space+LeftShift");
        Assert.Equal(0, player.GetComponent<Rigidbody2D>().velocity.y);
        Assert.False(player.invencible);
    }

    [Fact]
    public void Powerup()
    {
        Fresh();
        var player = Find<MainPlayer>();
        // 50 s is 2500 frames. The charge is expected between 48 and 50, and the label must show
        // that same integer.
        Program.Play("- 50");
        Assert.InRange(player.PowerupTimerInt, 48, 50);
        Assert.Equal("Powerup Charge: " + player.PowerupTimerInt + "%", player.PowerupCharge.text);
        // After 101 s in all, the powerup must be ready.
        Program.Play("- 51");
        Assert.StartsWith("Ready!", player.PowerUpIsReady.text);
        var life = player.currentlife;
        // Using it must add about 200 life and raise the cap to 700 and the speed to 10. Twenty
        // seconds later they must be back at 500 and 3.
        Program.Play("RightShift");
        Assert.InRange(player.currentlife, life + 190, life + 210);
        Assert.Equal(700, player.lifecapacity);
        Assert.Equal(10, player.speed);
        Program.Play("- 20");
        Assert.Equal(500, player.lifecapacity);
        Assert.Equal(3, player.speed);
    }

    [Fact]
    public void PowerupLifeStopsAt700AndEndsAfter20Seconds()
    {
        Fresh();
        var player = Find<MainPlayer>();
        // One frame first runs every script's Start, so the values set by hand below are set after
        // Start.
        Program.Play("-");
        player.ChargingPowerup = 100;
        player.currentlife = 600;
        Program.Play("RightShift");
        // From 600, the boost must stop at the 700 cap.
        Assert.Equal(700, player.currentlife);
        // 975 frames leave the powerup still on. 30 more frames take the time since use past 20 s,
        // so it must have ended and life must be back within 500.
        Program.Play("- 19.5");
        Assert.True(player.PowerupReady);
        Program.Play("- 0.6");
        Assert.False(player.PowerupReady);
        Assert.True(player.currentlife <= 500);
    }

    [Fact]
    public void Dodge()
    {
        Fresh();
        var player = Find<MainPlayer>();
        // A dodge lasts under one second. One tried right after it ends is refused, yet one tried
        // 3 s after the first is allowed.
        Program.Play("LeftShift");
        Assert.True(player.invencible);
        Program.Play("- 1");
        Assert.False(player.invencible);
        Program.Play("LeftShift");
        Assert.False(player.invencible);
        Program.Play("- 2");
        Program.Play("LeftShift");
        Assert.True(player.invencible);
    }

    [Fact]
    public void EnemyTouchesWhileInvincibleCostNothing()
    {
        Fresh();
        var player = Find<MainPlayer>();
        // Five frames run before the dodge. The touches below must then cost no life and leave the
        // sprite white, where the Life test expects red.
        Program.Play("- 0.1");
        Program.Play("LeftShift");
        var life = player.currentlife;
        Onto(Find<Enemy>(), player);
        Onto(Find<FlyingEnemy>(), player);
        Program.Play("-");
        Assert.Equal(life, player.currentlife);
        Assert.Equal(Color.white, player.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void Pause()
    {
        Fresh();
        var timer = Find<Timer>();
        // While paused, the timer must not move over 50 frames; after a second P it must count
        // down again.
        Program.Play("P");
        var time = timer.time;
        Program.Play("- 1");
        Assert.Equal(time, timer.time);
        Program.Play("P");
        Program.Play("- 1");
        Assert.True(timer.time < time);
    }

    [Fact]
    public void Stairs()
    {
        Fresh();
        var player = Find<MainPlayer>();
        for (int i = 1; i <= 8; i += 2)
        {
            // Low stairs 1, 3, 5 and 7 lie at (20, 1), (40, 11), (60, 1) and (80, 11), with each
            // partner 10 higher. For i = 3, pair is 1, so x is 40 and y is 1 + 10 + 0 = 11.
            // UpArrow must move the player onto the partner, and a second press must move it back.
            Transform low = Tagged("stair" + i), high = Tagged("stair" + (i + 1));
            Onto(player, low);
            Program.Play("UpArrow");
            Assert.Equal(high.position, player.transform.position);
            Program.Play("UpArrow");
            Assert.Equal(low.position, player.transform.position);
        }
    }

    [Fact]
    public void Life()
    {
        Fresh();
        var player = Find<MainPlayer>();
        var bar = player.HealthBar.transform;
        var sprite = player.GetComponent<SpriteRenderer>();
        Program.Play("-");
        // After the first frame, life must read 499 and the bar's x scale must be life / 500.
        Assert.Equal(499, player.currentlife);
        Assert.Equal(499f / 500, bar.localScale.x);
        Program.Play("- 2");
        Assert.Equal(500, player.currentlife);
        Onto(Find<Enemy>(), player);
        Onto(Find<FlyingEnemy>(), player);
        Program.Play("-");
        // Two touches at 10 each take 500 to 480, so the bar must be 480 / 500 = 0.96 and the
        // sprite red, turning white again within 0.5 s.
        Assert.Equal(480, player.currentlife);
        Assert.Equal(0.96f, bar.localScale.x);
        Assert.Equal(Color.red, sprite.color);
        Program.Play("- 0.5");
        Assert.Equal(Color.white, sprite.color);
        Program.Play("- 1.6");
        // Life must have climbed to 490 by 2.1 s after the hits.
        Assert.Equal(490, player.currentlife);

        // At 10 life, one touch must bring life to 0, turn the sprite blue, show the restart hint
        // and stop D from moving the player.
        player.currentlife = 10;
        Onto(Find<Enemy>(), player);
        Program.Play("-");
        Assert.Equal(0, player.currentlife);
        Assert.Equal(Color.blue, sprite.color);
        Assert.Equal("Press 'R' to restart the level", player.Restart.text);
        var x = player.transform.position.x;
        Program.Play("D 0.2");
        Assert.Equal(x, player.transform.position.x);
        Program.Play("R");
        // R must destroy the old player, which then converts to false. A frame later, a new
        // MainPlayer must be found at 499 life.
        Assert.False(player);
        Program.Play("-");
        Assert.Equal(499, Find<MainPlayer>().currentlife);
    }

    [Fact]
    public void Food()
    {
        Fresh();
        Program.Play("-");
        var food = Find<Food>();
        Onto(Find<MainPlayer>(), food);
        Program.Play("-");
        // Touching a food must add 100 to the score and destroy it. Three seconds later exactly
        // one Food must exist again.
        Assert.Equal("Score: 100", Find<ScoreUI>().Scoretext.text);
        Assert.False(food);
        Program.Play("- 3");
        Assert.Equal(1, Count<Food>());
    }

    [Fact]
    public void FoodSpawnerStopsAt10()
    {
        Fresh();
        Program.Play("- 40");
        // After 40 s (2000 frames) there must be exactly 10 foods, no more.
        Assert.Equal(10, Count<Food>());
    }

    [Fact]
    public void EndOfLevel1()
    {
        Fresh();
        var player = Find<MainPlayer>();
        var timer = Find<Timer>();
        Program.Play("-");
        Onto(player, Find<Food>());
        // 181 s runs the clock out to "Time: 0" and shows the timer's ending text.
        Program.Play("- 181");
        Assert.Equal("Time: 0", timer.timer.text);
        Assert.True(timer.EndingText1.activeSelf);
        // Even with the time out, Alpha1 must do nothing until touching the portal has shown the
        // end text.
        Program.Play("Alpha1");
        Assert.True(player);
        Onto(player, Tagged("EndTextTrigger"));
        Program.Play("-");
        Assert.True(player.Endtext.activeSelf);
        var score = Find<ScoreUI>().score;
        Assert.True(score >= 100);
        Program.Play("Alpha1");
        // Alpha1's scene load happens at the end of its frame, and the extra frame runs the new
        // scene's scripts. The ScoreUI kept from scene 0 must still show the same score, since
        // LevelSelect builds none.
        Program.Play("-");
        Assert.NotNull(Find<LevelSelectCharacter>());
        Assert.Equal("Score: " + score, Find<ScoreUI>().Scoretext.text);
    }

    [Fact]
    public void NothingEndsLevel1BeforeTheTimeIsOut()
    {
        Fresh();
        var player = Find<MainPlayer>();
        Onto(player, Tagged("EndTextTrigger"));
        Program.Play("Alpha1");
        // Touching the portal before the time is out must not show the end text, so Alpha1 leaves
        // the player in place.
        Assert.False(player.Endtext.activeSelf);
        Assert.True(player);
    }

    [Fact]
    public void GroundEnemy()
    {
        Fresh();
        var player = Find<MainPlayer>();
        Program.Play("- 0.5");
        var enemy = Find<Enemy>();
        var x = enemy.transform.position.x;
        Program.Play("- 0.5");
        // The player stands at x 5, left of the spawn at x 45, so the enemy must walk left and
        // face left with x scale -0.8.
        Assert.True(enemy.transform.position.x < x);
        Assert.Equal(-0.8f, enemy.transform.localScale.x);
        var life = player.currentlife;
        Onto(enemy, player);
        Program.Play("-");
        // A touch must cost 10 life and push the player left, away from the enemy.
        Assert.Equal(life - 10, player.currentlife);
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.x < 0);
        // After 2.2 s with the player up on floor 2, the enemy must be gone.
        Onto(player, Tagged("stair1"));
        Program.Play("UpArrow");
        Program.Play("- 2.2");
        Assert.False(enemy);
    }

    [Fact]
    public void GroundEnemyLeavesAfter2SecondsInAllOffThePlayersFloor()
    {
        Fresh();
        var player = Find<MainPlayer>();
        Program.Play("-");
        var enemy = Find<Enemy>();
        // The player is away for 1.2 s, back on floor 1 for 2 s, then away again for 1 s. No
        // single absence reaches 2 s, yet together they pass 2 s, so the time away must add up
        // rather than restart.
        Onto(player, Tagged("stair1"));
        Program.Play("UpArrow");
        Program.Play("- 1.2");
        Program.Play("UpArrow");
        Program.Play("- 2");
        Assert.True(enemy);
        Program.Play("UpArrow");
        Program.Play("- 1");
        Assert.False(enemy);
    }

    [Fact]
    public void FlyingEnemy()
    {
        Fresh();
        var player = Find<MainPlayer>();
        Program.Play("- 0.1");
        var flyer = Find<FlyingEnemy>();
        var body = flyer.GetComponent<Rigidbody2D>();
        // The stub runs no physics, so these velocities are exactly what the scripts set. Moved to
        // (30, 1), the flyer must switch to (-5, 5).
        Assert.Equal(new Vector2(-3, -3), body.velocity);
        flyer.transform.position = new Vector3(30, 1, 0);
        Program.Play("-");
        Assert.Equal(new Vector2(-5, 5), body.velocity);
        var life = player.currentlife;
        Onto(flyer, player);
        Program.Play("-");
        Assert.Equal(life - 10, player.currentlife);
        Onto(player, Tagged("stair1"));
        Program.Play("UpArrow");
        Program.Play("- 2.2");
        Assert.False(flyer);
    }

    [Fact]
    public void Level1Spawner()
    {
        Fresh();
        Program.Play("-");
        // Floor 1's points are at y 1 on the ground and y 5 for flyers.
        Assert.Equal(1, Find<Enemy>().transform.position.y);
        Assert.Equal(5, Find<FlyingEnemy>().transform.position.y);
        Program.Play("- 3.1");
        // Both kinds of enemy share the Enemy tag, and the inactive prefabs are skipped because
        // FindGameObjectsWithTag takes only live objects. The count must hold at 4, not grow
        // during the pause, reach 5 after about 94 s and stop at 6.
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("Enemy").Length);
        Program.Play("- 6");
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("Enemy").Length);
        Program.Play("P");
        Program.Play("- 1");
        Program.Play("P");
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("Enemy").Length);
        Program.Play("- 85");
        Assert.Equal(5, GameObject.FindGameObjectsWithTag("Enemy").Length);
        Program.Play("- 3");
        Assert.Equal(6, GameObject.FindGameObjectsWithTag("Enemy").Length);
        Program.Play("- 3");
        Assert.Equal(6, GameObject.FindGameObjectsWithTag("Enemy").Length);
    }

    [Fact]
    public void SpawnerUsesThePointsOfThePlayersFloor()
    {
        Fresh();
        // On floor 3 at y 21, the spawner must use points 5 and 6: y = 1 + 10 * 2 = 21 on the
        // ground and 25 for flyers.
        Find<MainPlayer>().transform.position = new Vector3(5, 21, 0);
        Program.Play("-");
        Assert.Equal(21, Find<Enemy>().transform.position.y);
        Assert.Equal(25, Find<FlyingEnemy>().transform.position.y);
    }

    [Fact]
    public void Turret()
    {
        Fresh();
        var player = Find<MainPlayer>();
        var turret = Find<TrapEnemy>().transform;
        player.transform.position = new Vector3(20, 1, 0);
        Program.Play("- 2.1");
        var bullet = Find<Bullets>();
        Assert.Equal(1, Count<Bullets>());
        // From the turret at (30, 4) to the player at (20, 1), dx is -10 and dy is -3, and the
        // length is √109 ≈ 10.44. So right must point along about (-0.958, -0.287), checked to 3
        // places.
        float dx = 20 - 30, dy = 1 - 4, length = (float)System.Math.Sqrt(dx * dx + dy * dy);
        Assert.Equal(dx / length, turret.right.x, 3);
        Assert.Equal(dy / length, turret.right.y, 3);
        // After another 2.1 s, the first bullet must be gone and exactly one other must exist.
        Program.Play("- 2.1");
        Assert.False(bullet);
        Assert.Equal(1, Count<Bullets>());
    }

    [Fact]
    public void TurretWaitsForThePlayerOnItsFloor()
    {
        Fresh();
        // With the player on floor 2, the floor-1 turret must neither fire nor turn, so its right
        // stays (1, 0).
        Find<MainPlayer>().transform.position = new Vector3(30, 11, 0);
        Program.Play("- 2.2");
        Assert.Equal(0, Count<Bullets>());
        Assert.Equal(1, Find<TrapEnemy>().transform.right.x);
    }

    [Fact]
    public void CornerTurret()
    {
        Fresh();
        // At (85, 11), the player is about 10.4 from the corner turret at (95, 14), inside its
        // attack distance of 15. The turret must turn and fire left, then fire again between 3.0
        // and 3.2 s.
        Find<MainPlayer>().transform.position = new Vector3(85, 11, 0);
        Program.Play("-");
        Assert.True(Find<levelcornertraps>().transform.right.x < 0);
        Assert.True(Find<Bullets>().GetComponent<Rigidbody2D>().velocity.x < 0);
        Program.Play("- 2.9");
        Assert.Equal(1, Count<Bullets>());
        Program.Play("- 0.2");
        Assert.Equal(2, Count<Bullets>());
    }

    [Fact]
    public void Bullets()
    {
        Fresh();
        var player = Find<MainPlayer>();
        player.transform.position = new Vector3(85, 11, 0);
        Program.Play("- 0.1");
        var bullet = Find<Bullets>();
        var life = player.currentlife;
        Onto(bullet, player);
        Program.Play("-");
        Assert.Equal(life - 10, player.currentlife);
        Assert.False(bullet);
        // Bullets must also be destroyed by Floor3 (tag ground3) and by the Roof.
        foreach (var tag in new[] { "ground3", "Roof" })
        {
            Program.Play("- 3.1");
            bullet = Find<Bullets>();
            Onto(bullet, Tagged(tag));
            Program.Play("-");
            Assert.False(bullet);
        }
    }

    [Fact]
    public void Camera()
    {
        Fresh();
        Program.Play("D 0.5");
        var target = Find<MainPlayer>().transform.position;
        // The camera must sit 4 above the player and 10 behind it.
        Assert.Equal(new Vector3(target.x, target.y + 4, target.z - 10), Find<Cam>().transform.position);
    }

    [Fact]
    public void Respawn()
    {
        Fresh();
        var player = Find<MainPlayer>();
        var spawner = Find<PlayerSpawner>();
        // The spawner at (99, 1) must send the player to its point at (5, 1).
        Onto(player, spawner);
        Program.Play("-");
        Assert.Equal(spawner.Spawner.position, player.transform.position);
    }

    [Fact]
    public void ShaderEdit()
    {
        Fresh();
        Program.Play("-");
        // The stub's Shader.Find only records the name, so this checks which shader ShaderEdit
        // asked for.
        Assert.Equal("Sprites/Diffuse", Find<ShaderEdit>().GetComponent<Renderer>().material.shader.name);
    }
}
