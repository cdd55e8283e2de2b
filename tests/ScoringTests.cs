/*
 * Drives the single-player score board ball by ball and reads its 21 mark labels and 10 total
 * labels back as strings. The 21 marks are two per frame for frames one to nine plus three for the
 * tenth. A label that is not active reads as a dot.
 */
using UnityEngine;
using Xunit;

public class ScoringTests
{
    GameObject[] marks = new GameObject[21], totals = new GameObject[10];
    ScoreBoard board;

    public ScoringTests()
    {
        for (int i = 0; i < marks.Length; i++) (marks[i] = new GameObject("mark" + i)).AddComponent<GUIText>();
        for (int i = 0; i < totals.Length; i++) (totals[i] = new GameObject("total" + i)).AddComponent<GUIText>();
        // The local named board shadows the field, which is why the field is set through
        // this.board.
        GameObject board = new GameObject("board"), total = new GameObject("total");
        total.AddComponent<GUIText>();
        this.board = new ScoreBoardSingleMode(marks, totals, board, total);
        this.board.reset();
    }

    void Throw(params int[] pins)
    {
        foreach (int p in pins) board.add(p);
    }

    string Marks()
    {
        // active() is called first so that label visibility reflects the latest state.
        board.active();
        string s = "";
        foreach (GameObject m in marks) s += m.active ? m.guiText.text : ".";
        return s;
    }

    string Totals()
    {
        string s = "";
        foreach (GameObject t in totals) s += (t.active ? t.guiText.text : ".") + " ";
        return s.Trim();
    }

    [Fact]
    public void OpenFramesSpareAndStrikeAreMarkedAndTotalled()
    {
        // Frame totals run 3+4 = 7, then a spare 6+4 plus the next ball 10 gives 27, then a strike
        // 10 plus 2+0 gives 39, then 2+0 gives 41. A strike fills one mark slot and leaves the
        // other as a dot.
        Throw(3, 4, 6, 4, 10, 2, 0);
        Assert.Equal("346/X.20.............", Marks());
        Assert.Equal("7 27 39 41 . . . . . .", Totals());
        Assert.Equal(41, board.getTotalScore());
        Assert.Equal(1, board.getStrikeCount());
        Assert.Equal(1, board.getSpareCount());
    }

    [Fact]
    public void PerfectGameScores300WithTurkeysAndTwelveConsecutiveStrikes()
    {
        for (int i = 0; i < 12; i++)
        {
            board.add(10);
            Assert.True(board.justStrike());
            // justTurkey turns true from the third strike in a row onward.
            Assert.Equal(i >= 2, board.justTurkey());
        }
        Assert.Equal("X.X.X.X.X.X.X.X.X.XXX", Marks());
        Assert.Equal("30 60 90 120 150 180 210 240 270 300", Totals());
        Assert.Equal(300, board.getTotalScore());
        Assert.Equal(12, board.getConsecutiveStrike());
    }

    [Fact]
    public void TenthFrameSpareGetsOneBonusBall()
    {
        for (int i = 0; i < 18; i++) board.add(0);
        Throw(5, 5);
        Assert.False(board.lastStrike());
        // A spare in the tenth frame earns exactly one bonus ball, so the total is 5+5+7 = 17.
        Throw(7);
        Assert.Equal(17, board.getTotalScore());
        Assert.Equal(1, board.getSpareCount());
        Assert.Equal("000000000000000000" + "5/7", Marks());
    }

    [Fact]
    public void StrikeThenOpenFrameSetsLastStrikeAndCountsTheBonus()
    {
        Throw(10, 4);
        // justStrike reflects only the latest ball, but lastStrike is still true after the 4. The
        // final total is 10+4+3 for the strike frame plus 4+3, which gives 24.
        Assert.False(board.justStrike());
        Assert.True(board.lastStrike());
        Throw(3);
        Assert.Equal(24, board.getTotalScore());
        Assert.Equal(0, board.getConsecutiveSpare());
    }

    [Fact]
    public void ConsecutiveSparesAndGuttersAreCounted()
    {
        Throw(5, 5, 2, 8, 0, 10, 0, 0);
        board.addGutterCount();
        board.addGutterCount();
        // The spare run of 5/5, 2/8 and 0/10 still reads 3 after the open 0,0 frame.
        Assert.Equal(3, board.getConsecutiveSpare());
        Assert.Equal(3, board.getSpareCount());
        // The gutter count comes only from addGutterCount: the three zero balls thrown here add
        // none.
        Assert.Equal(2, board.getGutterCount());
        Assert.Equal(0, board.getConsecutiveStrike());
    }

    [Fact]
    public void SecondGameAfterResetStartsClean()
    {
        for (int i = 0; i < 18; i++)
        {
            board.add(0);
            board.addGutterCount();
        }
        Throw(10, 10, 10);
        board.reset();
        for (int i = 0; i < 10; i++) Throw(9, 0);
        Assert.Equal(90, board.getTotalScore());
        Assert.Equal(0, board.getStrikeCount());
        Assert.Equal(0, board.getGutterCount());
        Assert.Equal(0, board.getConsecutiveStrike());
        // After reset, ten 9,0 frames total 90 with no bonus ball, so the 21st slot stays a dot.
        Assert.Equal("90909090909090909090.", Marks());
    }
}
