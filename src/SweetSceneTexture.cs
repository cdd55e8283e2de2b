/*
 * Texture set for the sweet scene. Its constructor replaces the base railing and groove textures
 * and fills in the remaining fields, borrowing the score board image from the color scene's
 * folder. The pillar textures keep the defaults loaded by the base constructor.
 */
using UnityEngine;
	
public class SweetSceneTexture : SceneTexture 
{
	public SweetSceneTexture ()
	{
		string path = "textures/sweet/";
        this.leftCylinderTexture = this.rightCylinderTexture = Resources.Load(path + "baluster_sweet") as Texture2D;
		this.leftTubeTexture = this.rightTubeTexture = Resources.Load(path + "groove_sweet") as Texture2D;
		this.scoreBoardTexture = Resources.Load("textures/color/scoreboard_colourful") as Texture2D;
        this.scoreBoardColor = new Color(1.0f, 1.0f, 1.0f, 0.9f);
		this.walkwayTexture = Resources.Load(path + "floor_sweet") as Texture2D;
		this.floorTexture = Resources.Load("textures/sweet/road_uv_sweet") as Texture2D;
		this.backgroundTexture = Resources.Load(path + "sence_sweet") as Texture2D;
		this.wallPicture = Resources.Load (path + "board_sweet") as Texture2D;

		this.ballTextures = getSweetBallTextures();
	}
	
	/// <summary>
	/// Loads ball_uv_sweet1 through ball_uv_sweet5. A missing resource leaves a null slot, which
	/// getBallTexture then returns as it is.
	/// </summary>
	static Texture2D[] getSweetBallTextures ()
	{
		Texture2D[] textures = new Texture2D [5];
		string path = "textures/sweet/ball_uv_sweet";
		for (int i = 0; i < textures.Length; i++) {
			textures[i] = Resources.Load(path + (i+1).ToString()) as Texture2D;
		}
		return textures; 
	}
}
