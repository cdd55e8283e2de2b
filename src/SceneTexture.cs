/*
 * Holds the textures and score-board color that make up one scene's look and returns them through
 * getters. The base constructor loads only the default railing, groove and pillar textures. The
 * other fields stay null, and the color stays at its default, unless a subclass constructor sets
 * them. Because a subclass constructor runs after this one, anything it assigns replaces what the
 * base loaded.
 */
using UnityEngine;

public class SceneTexture
{
    protected Texture2D leftCylinderTexture;
    protected Texture2D rightCylinderTexture;
    protected Texture2D leftTubeTexture;
    protected Texture2D rightTubeTexture;
    protected Texture2D leftPillarTexture;
    protected Texture2D rightPillarTexture;
    protected Texture2D floorTexture;
    protected Texture2D backgroundTexture;
    protected Texture2D scoreBoardTexture;
    /// <summary>
    /// Color is a struct, so if a subclass never sets it, this is (0,0,0,0), which is transparent
    /// black.
    /// </summary>
    protected Color scoreBoardColor;
    protected Texture2D walkwayTexture;
    protected Texture2D wallPicture;
    /// <summary>
    /// Stays null unless a subclass fills it, so getBallTextures can return null.
    /// </summary>
    protected Texture2D[] ballTextures = null;
    
    public SceneTexture ()
    {
        string path = "textures/scene_default/";
        // The chained assignment makes left and right hold the same Texture2D instance, so a
        // change made through one getter shows through the other.
        this.leftCylinderTexture = this.rightCylinderTexture = Resources.Load(path + "baluster") as Texture2D;
        this.leftTubeTexture = this.rightTubeTexture = Resources.Load(path + "groove") as Texture2D;
        this.leftPillarTexture = Resources.Load (path + "uprights_left") as Texture2D;
        this.rightPillarTexture = Resources.Load (path + "uprights_right") as Texture2D;
    }
    
    public Texture2D getLeftCylinderTexture()
    {
        return leftCylinderTexture;
    }
    
    public Texture2D getRightCylinderTexture()
    {
        return rightCylinderTexture;
    }
    
    public Texture2D getLeftTubeTexture()
    {
        return leftTubeTexture;
    }
    
    public Texture2D getRightTubeTexture()
    {
        return rightTubeTexture;
    }
    
    public Texture2D getLeftPillarTexture()
    {
        return leftPillarTexture;
    }
    
    public Texture2D getRightPillarTexture()
    {
        return rightPillarTexture;
    }
    
    public Texture2D getFloorTexture()
    {
        return floorTexture;
    }
    
    public Texture2D[] getBallTextures()
    {
        return ballTextures;
    }
    
    /// <summary>
    /// Returns null instead of throwing when the array is absent or the id is out of range; e.g.
    /// with five textures, id 5 or -1 gives null.
    /// </summary>
    public Texture2D getBallTexture (int id)
    {
        if (ballTextures != null && id >= 0 && id < ballTextures.Length)
        {
            return ballTextures[id];
        }
        
        return null;
    }
    
    public Texture2D getBackgroundTexture ()
    {
        return this.backgroundTexture;
    }
    
    public Texture2D getScoreBoardTexture()
    {
        return scoreBoardTexture;
    }
    
    public Color getScoreBoardColor()
    {
        return scoreBoardColor;
    }
    
    public Texture2D getWalkWayTexture()
    {
        return walkwayTexture;
    }
    
    public Texture2D getWallPicture()
    {
        return wallPicture;
    }
}
