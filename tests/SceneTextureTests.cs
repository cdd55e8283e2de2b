/*
 * Checks that each scene id yields the texture set its scene is expected to load, with the floor
 * name and ball count differing per scene. The ball count runs from 4 to 6, and the baluster
 * cylinder is shared by every row.
 */
using UnityEngine;
using Xunit;

public class SceneTextureTests
{
    [Theory]
    [InlineData(SceneTextureBuilder.SCENE_TEXTURE_CITY, "road_uv_city", 5)]
    [InlineData(SceneTextureBuilder.SCENE_TEXTURE_COLOR, "road_uv_colourful", 4)]
    [InlineData(SceneTextureBuilder.SCENE_TEXTURE_REALITY, "runway", 6)]
    [InlineData(SceneTextureBuilder.SCENE_TEXTURE_DANCE, "road_uv_dance", 5)]
    [InlineData(SceneTextureBuilder.SCENE_TEXTURE_HORRIBLE, "road_uv_horrible", 5)]
    [InlineData(SceneTextureBuilder.SCENE_TEXTURE_DESERT, "road_uv_shamo", 5)]
    [InlineData(SceneTextureBuilder.SCENE_TEXTURE_GRASS, "road_uv_grass", 5)]
    [InlineData(42, "runway", 6)]
    public void EachSceneLoadsItsTexturesFromTheResources(int id, string floor, int balls)
    {
        SceneTexture scene = SceneTextureBuilder.getSceneTexture(id);
        Assert.Equal(floor, scene.getFloorTexture().name);
        Assert.Equal(balls, scene.getBallTextures().Length);
        Assert.All(scene.getBallTextures(), Assert.NotNull);
        Assert.NotNull(scene.getBackgroundTexture());
        Assert.NotNull(scene.getScoreBoardTexture());
        Assert.NotNull(scene.getWalkWayTexture());
        Assert.NotNull(scene.getWallPicture());
        Assert.Equal("baluster", scene.getLeftCylinderTexture().name);
        // Asking for the index one past the last ball returns null rather than throwing.
        Assert.Null(scene.getBallTexture(balls));
    }
}
