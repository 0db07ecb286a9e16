/*
 * Plays the platform levels: the menu button that loads nivel1, running and jumping read through
 * the Animator's State integer, moving platforms that carry the player, the egg and portal between
 * levels, and the kill plane, kill ship and star ship. Put moves the player straight to a world
 * position so a test reaches a spot without walking there. Level indices come from
 * Application.loadedLevel: nivel1 loads as 3, and the portal rows expect 4 after nivel1 and 2
 * after nivel2.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlataformasTests : Play
{
    static PlayerControl_06ESP Player => Find<PlayerControl_06ESP>();
    static Vector2 At => Player.transform.position;
    static Vector2 Velocity => Player.GetComponent<Rigidbody2D>().velocity;
    static int State => Player.GetComponent<Animator>().GetInteger("State");
    static void Put(float x, float y) => Player.transform.position = new Vector2(x, y);

    [Fact]
    public void MenuLoadsTheLevelOnItsButton()
    {
        Load("menu");
        Lines("click LoadScene nivel1");
        // The click's frame loads nivel1 at its end, and Engine.Load builds its objects at once,
        // so the player exists without more frames.
        Assert.Equal(3, Application.loadedLevel);
        Assert.True(Player);
    }

    [Fact]
    public void ArrowsRunUpToThreeFacingTheWayAndLettingGoStops()
    {
        Load("nivel1");
        Lines("RightArrow x20");
        // Holding right reaches speed 3 unflipped with State 1; letting go for 20 frames gives
        // speed 0 and State 0.
        Assert.Equal((3, false, 1), (Velocity.x, Player.GetComponent<SpriteRenderer>().flipX, State));
        Lines("- x20");
        Assert.Equal((0, 0), (Velocity.x, State));
        Lines("LeftArrow x5");
        Assert.True(Velocity.x < 0 && Player.GetComponent<SpriteRenderer>().flipX);
    }

    [Fact]
    public void SpaceJumpsOnlyFromTheGround()
    {
        Load("nivel1");
        Lines("Space");
        // The jump frame sets State 2 and an upward speed of 7 to 8.
        Assert.Equal(2, State);
        Assert.InRange(Velocity.y, 7, 8);
        Lines("- x10", "Space");
        // A second Space in the air does not jump again: the upward speed has only fallen to 5 to
        // 6.
        Assert.InRange(Velocity.y, 5, 6);
        Lines("- x30");
        // Falling reads State 3, and 40 more frames later the player rests on the ground at y 0.
        Assert.Equal(3, State);
        Lines("- x40");
        Assert.Equal(0, At.y, 2);
        Assert.True(Player.isGrounded);
    }

    [Fact]
    public void PlatformsGoBackAndForthOrLoopAndCarryThePlayer()
    {
        Load("nivel1");
        var there = Find<MovingObject_Start_End_Start_06ESP>().objectToMove.transform;
        var loop = Find<MovingObject_Start_End_Looping_06ESP>().objectToMove.transform;
        var xs = new List<(float there, float loop)>();
        for (int i = 0; i < 300; i++)
        {
            Lines("-");
            xs.Add((there.position.x, loop.position.x));
        }
        // The back-and-forth platform peaks at x 8 and, after frame 120, turns back at 4.
        Assert.Equal(8f, xs.Max(p => p.there), 3);
        Assert.Equal(4f, xs.Skip(120).Min(p => p.there), 3);
        // The looping one reaches about -3 then jumps back to exactly -6, which the == compare
        // needs, and waits there 50 to 52 frames, about a second.
        Assert.Equal(-3f, xs.Max(p => p.loop), 1);
        int back = xs.FindIndex(p => p.loop == -6);
        Assert.InRange(xs.Skip(back).TakeWhile(p => p.loop == -6).Count(), 50, 52);

        // Placed on the moving platform, the player becomes its child and is carried; NotEqual
        // with precision 1 needs a change visible at one decimal.
        Put(there.position.x, 0.5f);
        Lines("- x20");
        Assert.Equal(there, Player.transform.parent);
        float x = At.x;
        Lines("- x20");
        Assert.NotEqual(x, At.x, 1);
        Lines("Space", "- x5");
        Assert.Null(Player.transform.parent);
    }

    [Theory]
    [InlineData("nivel1", 4)]
    [InlineData("nivel2", 2)]
    public void PortalLeadsOnOnlyWithTheEgg(string level, int next)
    {
        Load(level);
        int own = Application.loadedLevel;
        // The portal at x 13 does nothing without the egg; touching the egg at x -6 hides it and
        // shows huevoOk.
        Put(13, 0);
        Lines("- x5");
        Assert.Equal(own, Application.loadedLevel);
        Put(-6, 0);
        Lines("- x2");
        Assert.False(Shown("Egg"));
        Assert.True(Shown("huevoOk"));
        Put(13, 0);
        Lines("- x2");
        // With the egg the portal loads the next level's index.
        Assert.Equal(next, Application.loadedLevel);
    }

    [Theory]
    [InlineData(0, "LeftArrow x250", "planelevelEnd")]
    [InlineData(14, "RightArrow x20", "shiplevelEnd")]
    public void KillPlaneAndKillShipShowTheirScreens(float x, string lines, string screen)
    {
        Load("nivel1");
        // From x 0, 250 frames left reach the kill plane; from x 14, 20 frames right reach the
        // kill ship.
        Put(x, 0);
        Lines(lines);
        Assert.True(Shown(screen));
    }

    [Fact]
    public void StarShipLoadsItsLevelAgain()
    {
        Load("nivel2");
        Put(-6, 0);
        Lines("-");
        // Having taken the egg, touching the star ship at 10.5, 2.5 loads index 4, where nivel1's
        // portal leads; the egg is back and huevoOk gone, as on a fresh load.
        Put(10.5f, 2.5f);
        Lines("- x2");
        Assert.Equal(4, Application.loadedLevel);
        Assert.True(Shown("Egg"));
        Assert.False(Shown("huevoOk"));
    }
}
