/*
 * Play-mode checks for the sword level, driven through Program.Play key and time steps on a fresh
 * Level2 scene built by the shared Play helpers. They cover the player's walking, sword placement
 * and hurt flash, the enemy's chase, knockback and death, the spawner's timing, and the timed
 * portal back to the map.
 */
using UnityEngine;
using Xunit;
using static Play;

public class Level2Tests
{
    [Fact]
    public void SwordPlayer()
    {
        Fresh("Level2");
        var player = Find<MainPlayer2>();
        var body = player.transform;
        WalksFourWays(body);
        var sword = Tagged("stick");
        // Each arrow should put the sword one unit from the body in that direction; for example,
        // LeftArrow leaves the sword at body x minus 1 with the same y, to three decimal places.
        foreach (var (key, dx, dy) in new[] { ("LeftArrow", -1, 0), ("RightArrow", 1, 0), ("UpArrow", 0, 1), ("DownArrow", 0, -1) })
        {
            Program.Play(key);
            Assert.Equal(body.position.x + dx, sword.position.x, 3);
            Assert.Equal(body.position.y + dy, sword.position.y, 3);
        }
        // The last arrow leaves the attack flag set, and half a second of play clears it.
        Assert.True(player.attacking.GetBool("Attacking"));
        Program.Play("- 0.5");
        Assert.False(player.attacking.GetBool("Attacking"));

        // The bar's x scale follows health, so 150 should show as 0.75.
        player.currenthealth = 150;
        Program.Play("-");
        Assert.Equal(0.75f, player.HealthBar.transform.localScale.x);
        var enemy = Find<CityEnemy>();
        // Placing the enemy 0.8 units above the body makes them touch on the next frame.
        enemy.transform.position = body.position + new Vector3(0, 0.8f, 0);
        Program.Play("-");
        Assert.Equal(Color.red, player.GetComponent<SpriteRenderer>().color);
        // The red flash and the hit's push both last under half a second, after which the colour
        // is white and the body is still.
        Program.Play("- 0.5");
        Assert.Equal(Color.white, player.GetComponent<SpriteRenderer>().color);
        Assert.Equal(new Vector2(0, 0), player.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void CityEnemy()
    {
        ReachLevel2();
        var player = Find<MainPlayer2>();
        Program.Play("-");
        var enemy = Find<CityEnemy>();
        var body = enemy.GetComponent<Rigidbody2D>();
        // With the player near the origin, an enemy at (15, 10) has to move left and down, and its
        // speed should grow between the two 0.1 s steps.
        enemy.transform.position = new Vector3(15, 10, 0);
        Program.Play("- 0.1");
        var speed = body.velocity;
        Program.Play("- 0.1");
        Assert.True(body.velocity.x < speed.x && speed.x < 0 && body.velocity.y < speed.y && speed.y < 0);

        foreach (var tag in new[] { "Building", "Car", "Boundary" })
        {
            // The 0.6 s wait lets the previous knockback end before the next obstacle is touched.
            Program.Play("- 0.6");
            Onto(enemy, Tagged(tag));
            Program.Play("-");
            Assert.True(enemy.knockbackboolflag);
            Assert.InRange(System.Math.Abs(body.velocity.x), 4, 7);
            // Off a building or car the enemy is pushed away from the player, so its x velocity
            // has the sign of its offset from the player; a boundary only has to give the 4 to 7
            // speed.
            if (tag != "Boundary")
                Assert.True(body.velocity.x * (enemy.transform.position.x - player.transform.position.x) > 0);
        }

        Program.Play("- 0.6");
        enemy.transform.position = player.transform.position + new Vector3(0, 0.8f, 0);
        Program.Play("-");
        Assert.Equal(190, player.currenthealth);
        Assert.Equal(new Vector2(enemy.knockbackxPlayer, enemy.knockbackyPlayer), player.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(50, enemy.enemyhealth);
        Onto(enemy, Tagged("stick"));
        Program.Play("-");
        // A destroyed Unity object compares as false, so this checks that the sword hit removed
        // the enemy and added 100 to the score.
        Assert.False(enemy);
        Assert.Equal(100, Find<ScoreUI>().score);
    }

    [Fact]
    public void CitySpawner()
    {
        Fresh("Level2");
        Program.Play("-");
        Assert.Equal(1, Count<CityEnemy>());
        var place = Find<CityEnemy>().transform.position;
        // The first enemy appears at x of −15, 0 or 15, and 10 units above or below.
        Assert.Contains(place.x, new[] { -15f, 0, 15 });
        Assert.Equal(10, System.Math.Abs(place.y));
        Program.Play("- 3.1");
        Assert.Equal(2, Count<CityEnemy>());
        // The second enemy follows about 3 s later and the third within the next 9 s.
        Program.Play("- 9");
        Assert.Equal(3, Count<CityEnemy>());
        Program.Play("- 85");
        Assert.True(Count<CityEnemy>() >= 6);
    }

    [Fact]
    public void EndOfLevel2()
    {
        ReachLevel2();
        var player = Find<MainPlayer2>();
        PortalWaitsForTheTime(player, player.Endtext);
        Program.Play("Alpha2");
        Assert.NotNull(Find<LevelSelectCharacter>());
    }
}
