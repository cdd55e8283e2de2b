/*
 * Variant of ScoreBoard whose adjustScoreBoard writes marks and running totals straight onto the
 * GUI text objects rather than into the base text caches. Its own active and deactive, declared
 * new, save and restore only visibility, since the text already lives on the objects. Frame and
 * total rules match the base version, including the scoreForFrame recalculation, so only the
 * destination of the text differs.
 */
using UnityEngine;

public class ScoreBoardSingleMode : ScoreBoard {
	

	

	
    /// <summary>
    /// Repeats the base constructor's field setup after it has run.
    /// </summary>
    public ScoreBoardSingleMode (GameObject[] textScores,GameObject[] totalScores,GameObject texture_scoreboard,GameObject totalScore):base(textScores,totalScores,texture_scoreboard,totalScore)
	{
			guiTextScores =	textScores ;
			guiTotalScores =  totalScores ;
			gui_texture_scoreboard = texture_scoreboard ;
			this.totalScore = totalScore;
			score_total = 0 ;

	  
	  for (int i = 0; i < itsThrows.Length; i++) {
			itsThrows[i] = 0 ;
	  }
	  gutterCount = 0 ;
  }
  
  

  
  /// <summary>
  /// Restores visibility only; text is left as it is on each object, and the grand total's text is
  /// not rewritten from score_total.
  /// </summary>
  public new void active()
  {
    for (int i = 0; i < guiTextScores.Length; i++)
    {
      guiTextScores[i].active = gui_text_score_active_status[i] ;
    }
    for (int i = 0; i < guiTotalScores.Length; i++)
    {
      guiTotalScores[i].active = gui_total_score_active_status[i] ;
    }
    totalScore.active = true ;
    gui_texture_scoreboard.active = true ;
    
  }
  
  /// <summary>
  /// Records and clears visibility but not text, since hiding an object keeps its guiText.
  /// </summary>
  public new void deactive()
   { 
  
    
     for (int i = 0; i < guiTextScores.Length; i++)
    {
       gui_text_score_active_status[i]  = guiTextScores[i].active;
       guiTextScores[i].active = false;
    }
     for (int i = 0; i < guiTotalScores.Length; i++)
    {
      
       gui_total_score_active_status[i]  = guiTotalScores[i].active;
       guiTotalScores[i].active = false ;
    }
     totalScore.active = false;
     gui_texture_scoreboard.active = false ;
    
   }

  /// <summary>
  /// Updates guiText at once, so changes show immediately on visible objects; the visibility flags
  /// are still recorded so a later active call reveals new slots.
  /// </summary>
  protected new void adjustScoreBoard(int pins)
  {
   if(firstThrowInFrame)
    {
        if(pins == 10)
        {
          gui_total_score_status[itsCurrentFrame - 1] = STRIKE ;
          gui_text_score_active_status[gui_text_score_index] = true ;
          guiTextScores[gui_text_score_index].guiText.text = "X";
         
        }else
        {
            gui_text_score_active_status[gui_text_score_index] = true ;
            guiTextScores[gui_text_score_index].guiText.text = itsThrows[itsCurrentThrow-1].ToString()  ;
        }
        
        // three consecutive strike
        if (itsCurrentFrame - 3 >= 0)
        {
          if(gui_total_score_status[itsCurrentFrame - 3] == STRIKE)
          {
             if(gui_total_score_status[itsCurrentFrame - 2] == STRIKE)
             {
                 // Example: X, X, then 7 in frame 3 shows 27 in total slot 0.
                 score_total = scoreForFrame(itsCurrentFrame - 2) ;
                 gui_total_score_active_status[itsCurrentFrame -3] = true ;
                 guiTotalScores[itsCurrentFrame -3].guiText.text = score_total.ToString() ;
             }
          }
        }
        
        // previous score is spare
        if (itsCurrentFrame - 2 >= 0)
        {
            if(gui_total_score_status[itsCurrentFrame - 2] == SPARE)
          {
              score_total = scoreForFrame(itsCurrentFrame - 1) ;
              gui_total_score_active_status[itsCurrentFrame -2] = true ;
              guiTotalScores[itsCurrentFrame -2].guiText.text = score_total.ToString() ;
          }
        }
        
    }else  // second throw
    {
      // privious score is strink
      if (itsCurrentFrame - 2 >= 0)
      {
          if( gui_total_score_status[itsCurrentFrame - 2] == STRIKE)
          {
             score_total = scoreForFrame(itsCurrentFrame - 1)  ;
             gui_total_score_active_status[itsCurrentFrame -2] = true ;
             guiTotalScores[itsCurrentFrame -2].guiText.text = score_total.ToString() ;
          }
      }
      
      // The spare test pairs this throw with the frame's first throw.
      if(spare(itsCurrentThrow - 1))
      {
        gui_total_score_status[itsCurrentFrame - 1]  = SPARE;
        gui_text_score_active_status[gui_text_score_index] = true ;
        guiTextScores[gui_text_score_index].guiText.text = "/";
       
      }else
      {
        gui_total_score_status[itsCurrentFrame - 1]  = NORMAL;
         gui_text_score_active_status[gui_text_score_index] = true ;
         guiTextScores[gui_text_score_index].guiText.text = itsThrows[itsCurrentThrow-1].ToString() ;
	       
        
         // Frame 11 and later get no running total of their own.
         if(itsCurrentFrame - 1 < 10)
         {
           // calc score
           gui_total_score_active_status[itsCurrentFrame -1] = true ;
           score_total = scoreForFrame(itsCurrentFrame) ;
                guiTotalScores[itsCurrentFrame -1].guiText.text = score_total.ToString() ;
         }
      }
      
    }
  }
  
  
 
}
