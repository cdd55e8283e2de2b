/*
 * Keeps a ten-pin bowling score: add records each throw's pins, adjustScoreBoard marks the frame
 * as strike, spare or normal and sets per-throw marks and running frame totals, and
 * adjustCurrentFrame then advances the frame and display-slot cursors. Running totals are
 * recomputed from the whole throw list by scoreForFrame once a frame's bonus throws are known.
 * Marks and totals go into cache arrays; deactive snapshots the GUI objects into them and hides
 * them, and active writes them back, so new marks reach the screen on the next active call. The
 * frame status array also feeds the strike, spare and streak statistics.
 */
using UnityEngine;

public class ScoreBoard
{
  protected int score_total ;
  protected GameObject[] guiTextScores;
  protected int gui_text_score_index ;
  /// <summary>
  /// Text for the 21 per-throw slots: two per frame for frames 1 to 9 plus three for the tenth, 9 ×
  /// 2 + 3 = 21.
  /// </summary>
  private string[] gui_text_score_text = new string[21] ;
  protected bool[] gui_text_score_active_status = new bool[21] ;
  protected GameObject[] guiTotalScores;
  private string[] gui_total_score_text = new string[10] ;
  protected bool[] gui_total_score_active_status = new bool[10] ;
  /// <summary>
  /// Per-frame result, indexed by frame number minus 1; twelve entries because throws after a
  /// tenth-frame strike or spare are counted as frames 11 and 12.
  /// </summary>
  protected int[] gui_total_score_status = new int[12] ;
  protected GameObject gui_texture_scoreboard ;
  protected GameObject totalScore ;
  protected int gutterCount;
  protected const int NORMAL = 0;
  protected const int STRIKE = 1;
  protected const int SPARE = 2;
  /// <summary>
  /// Pins for each throw in order; entries not yet thrown stay 0.
  /// </summary>
  protected int[] itsThrows = new int[21];
  /// <summary>
  /// One-based frame number, clamped to 12 by adjustCurrentFrame.
  /// </summary>
  protected int itsCurrentFrame = 1;
  protected bool firstThrowInFrame = true;
  
  /// <summary>
  /// Throw cursor for scoreForFrame and the parameterless strike, spare and bonus helpers;
  /// meaningful only during a scoreForFrame walk.
  /// </summary>
  protected int ball ;
  /// <summary>
  /// Raw sum of pins with no bonuses; the bowling score is kept in score_total.
  /// </summary>
  protected int itsScore ;
  /// <summary>
  /// Index of the next free entry in itsThrows.
  /// </summary>
  protected int itsCurrentThrow ;
	
  public ScoreBoard (GameObject[] textScores,GameObject[] totalScores,GameObject texture_scoreboard,GameObject totalScore)
  {
    guiTextScores =	textScores ;
    guiTotalScores =  totalScores ;
    gui_texture_scoreboard = texture_scoreboard ;
    this.totalScore = totalScore;
    score_total = 0 ;
   
    for (int i = 0; i < gui_text_score_text.Length; i++)
    {
      gui_text_score_text[i] = "0" ;
    }
    for (int i = 0; i < gui_total_score_text.Length; i++)
    {
      gui_total_score_text[i] = "0" ;
    }
    
    for (int i = 0; i < itsThrows.Length; i++)
    {
      itsThrows[i] = 0 ;
    }
    gutterCount = 0 ;
  }
  
  
  /// <summary>
  /// Restores what deactive saved: throw slots get their visibility back and their text only if
  /// visible, frame totals get text regardless, and the grand total and board are always shown. The
  /// loops follow the GUI arrays, so guiTextScores may hold at most 21 objects and guiTotalScores
  /// at most 10.
  /// </summary>
  public  void active()
  {
    for (int i = 0; i < guiTextScores.Length; i++)
    {
      guiTextScores[i].active = gui_text_score_active_status[i] ;
      
      if(guiTextScores[i].active)
      {
        guiTextScores[i].guiText.text = gui_text_score_text[i] ;
      }
    }
    for (int i = 0; i < guiTotalScores.Length; i++)
    {
      guiTotalScores[i].active = gui_total_score_active_status[i] ;
      guiTotalScores[i].guiText.text = gui_total_score_text[i] ;
    }
    totalScore.guiText.text = score_total.ToString() ;
    totalScore.active = true ;
    gui_texture_scoreboard.active = true ;
   
    
  }
  
  /// <summary>
  /// Copies visibility and visible text from the GUI objects into the caches before hiding
  /// everything, so the next active call rebuilds the same board.
  /// </summary>
  public void deactive()
   { 
  
    
     for (int i = 0; i < guiTextScores.Length; i++)
    {
       gui_text_score_active_status[i]  = guiTextScores[i].active;
       if(guiTextScores[i].active)
       {
           gui_text_score_text[i] = guiTextScores[i].guiText.text  ;
       }
       guiTextScores[i].active = false;
    }
     for (int i = 0; i < guiTotalScores.Length; i++)
    {
      
       gui_total_score_active_status[i]  = guiTotalScores[i].active;
       if(guiTotalScores[i].active)
          gui_total_score_text[i] = guiTotalScores[i].guiText.text;
       guiTotalScores[i].active = false ;
    }
     totalScore.active = false;
     gui_texture_scoreboard.active = false ;
    
   }

    /// <summary>
    /// Longest unbroken run of STRIKE frames; bonus frames 11 and 12 count, so a perfect game gives
    /// 12. Example: statuses X X - X X X give runs of 2 and 3 and return 3.
    /// </summary>
    public int getConsecutiveStrike()
    {
    int maxStrikeCount = 0 ;
    int currentStrink = 0 ;
    int i = 0;
        while (i < gui_total_score_status.Length)
    {
      if(gui_total_score_status[i]==STRIKE)
      {
          currentStrink = 0 ;
      
        int j = i;
        for (; j <  gui_total_score_status.Length; j++)
            {
                   if(gui_total_score_status[j]==STRIKE)
                   {
                       currentStrink++;
                   }else
                   {
                       break;
                   }
            }
            
            if(maxStrikeCount < currentStrink)
            {
              maxStrikeCount = currentStrink ;
            }
           // Jumping to the first frame after the run means each frame is examined by only one
           // run.
           i = j ;
          
      }
      else
      {
        i++;
      }
       
    }
    return maxStrikeCount ;
    }
    
    
    /// <summary>
    /// Same run search as getConsecutiveStrike, over SPARE frames.
    /// </summary>
    public int getConsecutiveSpare()
    {
    int maxSpareCount = 0 ;
    int currentSpare = 0 ;
    int i = 0;
        while (i < gui_total_score_status.Length)
    {
      if(gui_total_score_status[i]==SPARE)
      {
          currentSpare = 0 ;
           int j = i;
           for (; j <  gui_total_score_status.Length; j++)
            {
                   if(gui_total_score_status[j]==SPARE)
                   {
                       currentSpare++;
                   }else
                   {
                       break;
                   }
            }
            
            if(maxSpareCount < currentSpare)
            {
              maxSpareCount = currentSpare ;
            }
          i=j ;
        
      }
      else
      {
        i++;
      }
       
    }
    return maxSpareCount ;
    }
    
    public void addGutterCount()
    {
    gutterCount ++ ;
    }
    
    public int getGutterCount()
    {
    return gutterCount ;
    }
    
    /// <summary>
    /// Counts STRIKE entries in all twelve status slots, bonus frames included.
    /// </summary>
    public int getStrikeCount()
    {
    int  strikeCount = 0 ; 
    for (int i = 0; i <  gui_total_score_status.Length; i++)
    {
      if(gui_total_score_status[i] == STRIKE)
      {
        strikeCount ++ ;
      }
    }
    return strikeCount ;
    }
    
    
    public int getSpareCount()
    {
     int  spareCount = 0 ; 
    for (int i = 0; i < gui_total_score_status .Length; i++)
    {
      if(gui_total_score_status[i] == SPARE)
      {
        spareCount ++ ;
      }
    }
    return spareCount ;
    }
    
    public int getTotalScore()
    {
    return score_total ;
    }

  /// <summary>
  /// Starts a new game: clears throws, cursors and gutter count, and replaces the status array with
  /// a new one whose zeros equal NORMAL, then hides the board.
  /// </summary>
  public  void reset()
  {
    itsScore = 0;
    for (int i = 0; i < itsThrows.Length; i++)
    {
      itsThrows[i] = 0;
    }
    itsCurrentThrow = 0 ;
    itsCurrentFrame = 1;
    firstThrowInFrame = true;
    gui_text_score_index = 0 ;
    gutterCount = 0 ;
    gui_total_score_status = new int[12] ;
    
    resetScoreBoard() ;
  }
  
  /// <summary>
  /// Hides every slot and clears the visibility cache, so a later active call shows only the grand
  /// total and board; the text caches keep their old strings.
  /// </summary>
  protected void resetScoreBoard()
  {
    for (int i = 0; i < guiTextScores.Length; i++)
    {
      guiTextScores[i].active = false ;
    }
     for (int i = 0; i < gui_text_score_active_status.Length; i++)
    {
      gui_text_score_active_status[i] = false ;
    }
    
    for (int i = 0; i < guiTotalScores.Length; i++)
    {
      guiTotalScores[i].active = false ;
    }
    for (int i = 0; i < gui_total_score_active_status.Length; i++)
    {
      gui_total_score_active_status[i] = false ;
    }
    
    totalScore.guiText.text = "0";
    gui_text_score_index = 0 ;
    
    score_total = 0 ;
  }
 
  
  /// <summary>
  /// itsCurrentThrow is incremented here, so both helpers find this throw at itsCurrentThrow - 1.
  /// adjustScoreBoard must run first because it relies on the frame and first-throw flag this throw
  /// belongs to, which adjustCurrentFrame then advances.
  /// </summary>
  public  void add(int pins)
  {
    itsThrows[itsCurrentThrow++] = pins;
    itsScore += pins;
    
    adjustScoreBoard(pins) ;
    adjustCurrentFrame(pins) ;
  }
  
  /// <summary>
  /// Sets this throw's mark and, once an earlier frame's bonus throws are in, stores its running
  /// total in total slot frame - 1.
  /// </summary>
  protected void adjustScoreBoard(int pins)
  {
   if(firstThrowInFrame)
    {
        if(pins == 10)
        {
          gui_total_score_status[itsCurrentFrame - 1] = STRIKE ;
          gui_text_score_active_status[gui_text_score_index] = true ;
          gui_text_score_text[gui_text_score_index] = "X";
         
        }else
        {
            gui_text_score_active_status[gui_text_score_index] = true ;
            gui_text_score_text[gui_text_score_index] = itsThrows[itsCurrentThrow-1].ToString()  ;
        }
        
        // three consecutive strike
        if (itsCurrentFrame - 3 >= 0)
        {
          // Two strikes before this frame: the older one now has both bonus throws. Example: X, X,
          // then 7 in frame 3 gives scoreForFrame(1) = 10 + 10 + 7 = 27 in total slot 0.
          if(gui_total_score_status[itsCurrentFrame - 3] == STRIKE)
          {
             if(gui_total_score_status[itsCurrentFrame - 2] == STRIKE)
             {
                 score_total = scoreForFrame(itsCurrentFrame - 2) ;
                 gui_total_score_active_status[itsCurrentFrame -3] = true ;
                 gui_total_score_text[itsCurrentFrame -3] = score_total.ToString() ;
             }
          }
        }
        
        // previous score is spare
        if (itsCurrentFrame - 2 >= 0)
        {
            // A spare in the previous frame is completed by this throw: 7, 3 then 4 gives
            // scoreForFrame(1) = 10 + 4 = 14.
            if(gui_total_score_status[itsCurrentFrame - 2] == SPARE)
          {
              score_total = scoreForFrame(itsCurrentFrame - 1) ;
              gui_total_score_active_status[itsCurrentFrame -2] = true ;
              gui_total_score_text[itsCurrentFrame -2] = score_total.ToString() ;
          }
        }
        
    }else  // second throw
    {
      // privious score is strink
      if (itsCurrentFrame - 2 >= 0)
      {
          // This throw is the previous strike's second bonus: X then 3, 4 gives 10 + 3 + 4 = 17
          // for frame 1.
          if( gui_total_score_status[itsCurrentFrame - 2] == STRIKE)
          {
             score_total = scoreForFrame(itsCurrentFrame - 1)  ;
             gui_total_score_active_status[itsCurrentFrame -2] = true ;
             gui_total_score_text[itsCurrentFrame -2] = score_total.ToString() ;
          }
      }
      
      // Sums this throw with the one before, which is this frame's first throw.
      if(spare(itsCurrentThrow - 1))
      {
        gui_total_score_status[itsCurrentFrame - 1]  = SPARE;
        gui_text_score_active_status[gui_text_score_index] = true ;
        gui_text_score_text[gui_text_score_index] = "/";
       
      }else
      {
        gui_total_score_status[itsCurrentFrame - 1]  = NORMAL;
         gui_text_score_active_status[gui_text_score_index] = true ;
         gui_text_score_text[gui_text_score_index] = itsThrows[itsCurrentThrow-1].ToString()  ;
	       
        
         // Totals exist only for frames 1 to 10, so a normal second throw in frame 11 sets none.
         // Continuing the strike example, frame 2 gets 17 + 7 = 24.
         if(itsCurrentFrame - 1 < 10)
         {
           // calc score
           gui_total_score_active_status[itsCurrentFrame -1] = true ;
           score_total = scoreForFrame(itsCurrentFrame) ;
           gui_total_score_text[itsCurrentFrame -1] = score_total.ToString() ;
         }
      }
      
    }
  }
  
  
  /// <summary>
  /// A strike in frames 1 to 9 advances two slots, leaving that frame's second-throw slot empty;
  /// from frame 10 on every throw takes one slot, so a perfect game marks slots 0, 2, …, 16, then
  /// 18, 19 and 20. The frame is then capped at 12.
  /// </summary>
  protected void adjustCurrentFrame(int pins)
  {
    if (firstThrowInFrame)
    {
      if (pins == 10)
      {
        
        if(itsCurrentFrame < 10)
        {
          gui_text_score_index+=2;
        }else
        {
          gui_text_score_index++;
          
        }
        itsCurrentFrame++;
      } else
      {
        gui_text_score_index++;
        firstThrowInFrame = false;
      }
    } else
    {
      firstThrowInFrame = true; 
      gui_text_score_index++;
      itsCurrentFrame++;
    }
    
    // GAME OVER 
    itsCurrentFrame = (12 <= itsCurrentFrame) ? 12 : itsCurrentFrame ;
  }
  
  
  
  /// <summary>
  /// Walks itsThrows from the start with the ball cursor: a strike adds 10 plus the next two throws
  /// and moves one, a spare adds 10 plus the next throw and moves two, otherwise both throws are
  /// added. Example: 10, 3, 4 gives 17 for theFrame 1 and 24 for theFrame 2.
  /// </summary>
  protected int scoreForFrame(int theFrame)
  {
    int score = 0;
    ball = 0;
    for (int currentFrame = 0; currentFrame < theFrame; currentFrame++)
    {
      if (strike())
      {
        score += 10 + nextTwoBallsForStrike();
        ball++;
      }
      else if (spare())
      {
        score += 10 + nextBallForSpare();
        ball += 2;
      }
      else
      {
        score += twoBallsInFrame();
        ball += 2;
      }
    }
    return score;
  }
  
  protected bool strike()
  {
    return itsThrows[ball] == 10;
  }
  
  protected bool spare()
  {
    return itsThrows[ball] + itsThrows[ball + 1] == 10;
  }
  
  
  protected int nextBallForSpare()
  {
    return itsThrows[ball + 2];
  }
  
  protected int nextTwoBallsForStrike()
  {
    return itsThrows[ball + 1] + itsThrows[ball + 2];
  }
  
  protected int twoBallsInFrame()
  {
    return itsThrows[ball] + itsThrows[ball + 1];
  }
  
  
  /// <summary>
  /// Pins for one throw, or 0 for any index outside 0 to 20.
  /// </summary>
  public int scoreForThrow(int ball)
  {
    if (ball >= 21 || ball < 0)
      return 0;
    return itsThrows[ball];
  }
  

  public bool strike(int ball)
  {
    return ball < 21 && ball >=0 && itsThrows[ball] == 10;
  }

  /// <summary>
  /// Tests the throw before the latest one.
  /// </summary>
  public bool lastStrike()
  {
    return (itsCurrentThrow - 2) >= 0 && itsThrows[itsCurrentThrow - 2] == 10;
  }

  public bool justStrike()
  {
    return (itsCurrentThrow - 1) >= 0 && itsThrows[itsCurrentThrow - 1] == 10;
  }

  /// <summary>
  /// Only checks that two adjacent throws sum to 10, so callers pass a frame's second throw; index
  /// 0 always gives false.
  /// </summary>
  protected bool spare(int ball)
  {
    return ball < 21 && (ball - 1) >= 0 && itsThrows[ball] + itsThrows[ball - 1] == 10;
  }

  /// <summary>
  /// True only after three throws have been made and all three latest were 10.
  /// </summary>
  public bool justTurkey()
  {
    if ((itsCurrentThrow - 3) >= 0)
    {
      return itsThrows[itsCurrentThrow - 1] == 10 && itsThrows[itsCurrentThrow - 2] == 10 && itsThrows[itsCurrentThrow - 3] == 10;
    }

    return false;
  }

	
}
