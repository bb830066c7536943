using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>
/// The minigames of the puzzle cabinet behind Door12 (row 25), played from the start: a winning
/// play and a move that does not win for each. Objects are named by their rows; "NAME N" is the
/// N-th of the copies a minigame lays out, counted row by row from the top left.
/// </summary>
public class MinigameTests
{
    /// <summary>
    /// From the main menu through the hall and the cabinet (row 103) into the close-up behind
    /// the cabinet's button, after its texts; a given state is set in its row before entering.
    /// </summary>
    static void Enter(int button, int row = 0, string state = null)
    {
        Play.Boot();
        Play.Do("click StartButton", "wait 2", "click 13", "wait 2", "click 25", "wait 4");
        if (state != null)
        {
            Data.aObj[row, 3] = state;
        }
        Play.Do("click " + button, "wait 8");
    }

    // Coins A, B, C, D are rows 114, 119, 123, 126; the layout (row 113) starts as
    // C B C D / A D A B / D C B A / B A D C.
    [Theory]
    [InlineData("click 123 1|click 114 1", "solved")]
    [InlineData("click 119 1|click 123 2", "123-123-119-126-114-126-114-119-126-123-119-114-119-114-126-123")]
    public void CoinsAreSolvedWhenEveryLineHasTheSameSum(string moves, string layout)
    {
        Enter(104);
        Play.Do(moves.Split('|'));
        Play.Do("wait 5");

        Assert.Equal(layout, Data.aObj[113, 3]);
        Assert.Equal(layout == "solved", Play.Logged("The coins balance."));
    }

    // Lights (row 130) start as 1.0.0 / 0.1.1 / 0.1.0; a press toggles the light and its
    // neighbours.
    [Theory]
    [InlineData("click 131 1|click 131 5", "solved")]
    [InlineData("click 131 9", "1.0.0.0.1.0.0.0.1")]
    public void TheSafeOpensWhenAllLightsAreOut(string moves, string lights)
    {
        Enter(105);
        Play.Do(moves.Split('|'));
        Play.Do("wait 3");

        Assert.Equal(lights, Data.aObj[130, 3]);
        Assert.Equal(lights == "solved", Play.Logged("The safe clicks open."));
    }

    // The safe laid out with 2 columns of 3 lights, listed column by column; the top right light
    // toggles itself, the one below and the one to its left.
    [Fact]
    public void ASafeWithMoreRowsThanColumnsTogglesTheNeighboursOfALight()
    {
        Enter(105);
        MG_Safe safe = GameObject.Find("CloseUp").GetComponent<MG_Safe>();
        foreach (GameObject light in safe.goArray)
        {
            Object.DestroyImmediate(light);
        }
        safe.Spalten = 2;
        Data.aObj[130, 3] = "0.0.0.0.0.0";
        safe.Start();
        safe.Load("130");
        Play.Do("click 131 2", "wait 3");

        Assert.Equal("1.0.0.1.1.0", Data.aObj[130, 3]);
    }

    // Stars (row 135) and empty cells (row 137) on 8 rows of 5 (row 134); the last star sits one
    // cell left of its place in the pattern.
    [Theory]
    [InlineData("click 135 11|click 137 29", "solved")]
    [InlineData("click 135 1|click 137 1", "0.1.0.0.0.1.0.0.0.0.0.1.0.1.0.0.0.1.0.0.0.0.1.0.0.0.0.1.0.0.0.1.0.1.0.1.0.0.1.0")]
    public void StarsAreSolvedInTheirPattern(string moves, string field)
    {
        Enter(106);
        Play.Do(moves.Split('|'));
        Play.Do("wait 4");

        Assert.Equal(field, Data.aObj[134, 3]);
        Assert.Equal(field == "solved", Play.Logged("The constellation is complete."));
    }

    // Tiles 143-146 (row 140) lie in place; 144 is turned by 90 and 146 by 180. A click turns a
    // tile by 90, a drag moves it. The saved state is read again on a second visit (Back is 139),
    // and a place of 0.5 is kept on a phone with a decimal comma.
    [Theory]
    [InlineData("click 144|click 146|click 146", "143,-1,1,0,0#144,0,1,0,0#145,-1,0,0,0#146,0,0,0,0#", true)]
    [InlineData("drag 143 to 144", "143,0,1,0,0#144,0,1,0,90#145,-1,0,0,0#146,0,0,0,180#", false)]
    [InlineData("click 144|click 139|wait 4|click 107|wait 8|click 146", "143,-1,1,0,0#144,0,1,0,0#145,-1,0,0,0#146,0,0,0,90#", false)]
    [InlineData("click 144", "143,-1,1,0.5,0#144,0,1,0,0#145,-1,0,0,0#146,0,0,0,180#", false, "143,-1,1,0.5,0#144,0,1,0,90#145,-1,0,0,0#146,0,0,0,180", "de-DE")]
    public void TheTilePuzzleIsSolvedWhenEveryTileMatches(string moves, string tiles, bool won, string start = null, string culture = null)
    {
        CultureInfo before = CultureInfo.CurrentCulture;
        try
        {
            CultureInfo.CurrentCulture = culture != null ? new CultureInfo(culture) : before;
            Enter(107, 140, start);
            Play.Do(moves.Split('|'));
            Play.Do("wait 3");
        }
        finally
        {
            CultureInfo.CurrentCulture = before;
        }

        Assert.Equal(tiles, Data.aObj[140, 3]);
        Assert.Equal(won, Play.Logged("The picture is whole."));
    }

    // Slots 0-7 (row 149) hold the gap 160 and rings 156, 153, 155, 157, 158, 154, 159; rings
    // 153, 154, 155 win in slots 2, 6, 0. Rows 151 and 152 keep the slots of 155 and the gap. An
    // empty slot holds -1: ring 153 in slot 2 is dragged toward the back button (148), the
    // direction of slot 7.
    [Theory]
    [InlineData("drag 155 to 160", "155#156#153#160#157#158#154#159", "0", "3", true)]
    [InlineData("drag 158 to 160", "158#156#153#155#157#160#154#159", "3", "5", false)]
    [InlineData("drag 153 to 148", "159#156#-1#155#157#158#154#153", "3", "0", false, "159#156#153#155#157#158#154#-1")]
    public void TheRingLockOpensWithItsThreeRingsInPlace(string move, string slots, string ringSlot, string gapSlot, bool won, string start = null)
    {
        Enter(108, 149, start);
        Play.Do(move, "wait 3");

        Assert.Equal(slots, Data.aObj[149, 3]);
        Assert.Equal(ringSlot, Data.aObj[151, 3]);
        Assert.Equal(gapSlot, Data.aObj[152, 3]);
        Assert.Equal(won, Play.Logged("The ring lock opens."));
    }

    // Keys 0-9 are rows 164-173, OK is 175; the code (row 163) is 1234.
    [Theory]
    [InlineData("click 165|click 166|click 167|click 168", "1234", "The door unlocks.")]
    [InlineData("click 165|click 166|click 167|click 169", "1235", "Wrong code.")]
    public void TheKeypadComparesTheDigitsWithItsCode(string keys, string digits, string answer)
    {
        Enter(109);
        Play.Do(keys.Split('|'));

        Assert.Equal(digits, Data.aObj[163, 3]);
        Assert.True(Play.Logged("text pinInput: " + digits));
        Play.Do("click 175", "wait 1");
        Assert.True(Play.Logged(answer));
    }
}
