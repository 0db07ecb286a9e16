/*
 * Plays the burbujas runner scene: the cover and start, jumping, the prevention choice shown by
 * the red marker, catching bubbles that match it or not, and the clock ending the game. Catch
 * plays until one bubble is caught or gone, clicking the prevention first and jumping when the
 * bubble is close. The static record is reset before the test that checks it, because static
 * fields outlive a scene load.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BurbujasTests : Play
{
    static PlayerController04 Runner => Find<PlayerController04>();
    static Vector3 At => Runner.transform.position;

    // plays until the next bubble is caught or gone, the prevention set to match it or not, jumping to meet it
    static void Catch(bool match)
    {
        BubbleController bubble;
        // Idle frames until a bubble exists; Find gives null, which is false as a bool, until one
        // spawns.
        while (!(bubble = Find<BubbleController>()))
            Lines("-");
        // (bblID + 1) % 3 picks a different id for ids 0 to 2: id 2 gives 0.
        Lines("click changePrevenID " + (match ? bubble.bblID : (bubble.bblID + 1) % 3));
        while (bubble)
            Lines(bubble.transform.position.x - At.x < 0.8f + 0.4f * bubble.transform.position.y ? "Space" : "-");
    }

    [Fact]
    public void CoverHoldsTimeUntilSpace()
    {
        Load("burbujas");
        Lines("- x50");
        // The cover freezes time at scale 0 with the clock at 03:00.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("03:00", Runner.timetxt.GetComponent<Text>().text);
        Lines("click startgame true");
        // startgame swaps the cover for the press-Space prompt, but time stays frozen until Space.
        Assert.False(Shown("portada"));
        Assert.True(Shown("espacioparajugar"));
        Assert.Equal(0, Time.timeScale);
        Lines("Space");
        Assert.False(Shown("espacioparajugar"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Runner.GetComponent<Animator>().GetBool("running"));
    }

    [Fact]
    public void SpaceRisesUpToMaxJumpHeightThenFallsAndLandsInDust()
    {
        Load("burbujas");
        // Holding and releasing Space must not push the upward speed to 10 or more.
        Lines("Space x5", "-", "Space x3");
        Assert.True(Runner.GetComponent<Rigidbody2D>().velocity.y < 10);
        Lines("- x60", "Space x20");
        // After landing, 20 frames of Space lift the runner to between 3 and 4.2.
        Assert.InRange(At.y, 3, 4.2f);
        Assert.True(Runner.GetComponent<Rigidbody2D>().velocity.y < 10);
        Lines("- x60");
        // 60 frames later the runner is back at 0, dust has spawned and its material's texture
        // offset has moved past 0.5.
        Assert.Equal(0, At.y, 2);
        Assert.True(Shown("dustEff(Clone)"));
        Assert.True(Runner.mat.mainTextureOffset.x > 0.5f);
    }

    [Fact]
    public void ChangePrevenIDMovesTheRedMarker()
    {
        Load("burbujas");
        Lines("click changePrevenID 2");
        Assert.Equal(2, Runner.prevenID);
        // The red marker moves onto the button of the chosen id.
        Assert.True(GameObject.Find("redbtn").transform.position == GameObject.Find("btn2").transform.position);
    }

    [Theory]
    [InlineData(true, 0, 3, 5, 3, 4f)]
    [InlineData(false, 0, 3, 0, 2, 4f)]
    [InlineData(true, 50, 3, 55, 3, 2f)]
    [InlineData(true, 105, 3, 110, 3, 4f / 3)]
    [InlineData(false, 0, 0, 0, 0, 4f)]
    public void RightBubbleScoresAndRaisesTheLevelWrongOneCostsALife(bool match, int puntos, int vidas, int puntosAfter, int vidasAfter, float spawnTime)
    {
        Load("burbujas");
        Lines("Space");
        (Runner.puntos, Runner.vidas) = (puntos, vidas);
        Catch(match);
        // A match adds 5 points; a miss costs a life, and from 0 lives stays at 0.
        Assert.Equal((puntosAfter, vidasAfter), (Runner.puntos, Runner.vidas));
        Assert.Equal(match ? "" + puntosAfter : "0", GameObject.Find("puntostxt").GetComponent<Text>().text);
        Assert.Equal(match ? "3" : "" + vidasAfter, GameObject.Find("vidastxt").GetComponent<Text>().text);
        // Spawn time falls as the score rises: 4 at 5 points, 2 at 55 and 4/3 at 110.
        Assert.Equal(spawnTime, Find<itemGenerator>().spawnTime, 4);
        // Only the row that starts at 0 lives shows the game-over screen.
        Assert.Equal(vidas == 0, Runner.gameoverScreen.activeSelf);
    }

    [Fact]
    public void ClockEndsTheGameAndTheRecordStaysForTheNext()
    {
        PlayerController04.record = 0;
        Load("burbujas");
        Lines("Space");
        // Enough lives that missed bubbles cannot end the game before the clock does.
        Runner.vidas = 1000;
        // 3000 frames are 60 seconds, taking the clock from 03:00 to 02:00.
        Lines("- x3000");
        Assert.Equal("02:00", Runner.timetxt.GetComponent<Text>().text);
        Assert.False(Runner.gameoverScreen.activeSelf);
        Runner.puntos = 20;
        // 6030 more frames pass the three minutes and end the game; the record shown equals the
        // points at the end.
        Lines("- x6030");
        Assert.Equal("00:00", Runner.timetxt.GetComponent<Text>().text);
        Assert.True(Runner.gameoverScreen.activeSelf);
        string record = Runner.gameoverrecord.text;
        Assert.Equal("" + Runner.puntos, record);

        // A fresh load that loses at once with 0 points must show 0 points and still the earlier
        // record, kept across the load.
        Load("burbujas");
        Lines("Space");
        Runner.vidas = 0;
        Catch(false);
        Assert.Equal(("0", record), (Runner.gameoverpuntos.text, Runner.gameoverrecord.text));
    }
}
