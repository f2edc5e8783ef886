/*
 * Checks a set of small behaviours: camera flight, mesh inversion, components that switch
 * themselves back on, the ToggleButton child objects, the frame rate setting, and the AR factory
 * and camera wiring along with the mask and wireframe removal. Most tests build a scene from a
 * runner script and read values with Get. Some read engine objects directly through
 * GameObject.Find and component lookups.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 18 to 23: camera fly, inside-out mesh, keep on, texture-and-title button, frame rate, AR SDK wiring.</summary>
public class SceneTests : PlayerTest
{
    [Fact]
    public void CameraFliesOneUnitASecondAlongItsForward()
    {
        // Rotated 90 degrees about Y, the forward axis is +X, so one second at one unit a second
        // ends at 1,0,0.
        Run("new Fly\nset Fly Transform rotation 0,90,0\nadd Fly CameraMovement\nwait 1");
        Near("1,0,0", Get("Fly", "Transform", "position"));
    }

    [Fact]
    public void ReverseNormalsTurnsTheMeshInsideOut()
    {
        Run("new Sphere cube\nadd Sphere MeshCollider\nadd Sphere ReverseNormals\nframe");
        GameObject sphere = GameObject.Find("Sphere");
        Mesh mesh = sphere.GetComponent<MeshFilter>().mesh;
        Assert.Equal(new Vector3(-1, 0, 0), mesh.normals[0]);
        // Only the first two triangles of submesh 0 are compared.
        Assert.Equal(new[] { 1, 0, 2, 2, 0, 3 }, mesh.GetTriangles(0).Take(6));
        // The collider must hold the same mesh instance that was changed, not a copy.
        Assert.Same(mesh, sphere.GetComponent<MeshCollider>().sharedMesh);
    }

    [Fact]
    public void ColliderAndRendererAreTurnedBackOn()
    {
        // Both components are disabled after the first frame, and the next frame must turn them
        // back on.
        Run("new Part cube\nadd Part ColliderBehaviour\nadd Part RendererBehaviour\nframe\nset Part Collider enabled false\nset Part Renderer enabled false\nframe");
        Assert.Equal("true", Get("Part", "Collider", "enabled"));
        Assert.Equal("true", Get("Part", "Renderer", "enabled"));
    }

    [Fact]
    public void ToggleButtonMakesATextureAndATitleChild()
    {
        // The children are named after the object, with _texture and _text appended.
        Run("new Toggle\nadd Toggle ToggleButton\nset Toggle ToggleButton onTexture ASkin\nset Toggle ToggleButton title Skin\nframe");
        Assert.Equal("Toggle", Get("Toggle_texture", "Transform", "parent"));
        Assert.Equal("ASkin", Get("Toggle_texture", "GUITexture", "texture"));
        Assert.Equal("Skin", Get("Toggle_text", "GUIText", "text"));
        Assert.Equal("CHUNKFIVE", Get("Toggle_text", "GUIText", "font"));
    }

    [Fact]
    public void TargetFrameRateSetsSixty()
    {
        Run("new Rate\nadd Rate TargetFrameRate\nframe");
        Assert.Equal(60, Application.targetFrameRate);
    }

    [Fact]
    public void FactoryAndARCameraWiring()
    {
        // No frame runs before the factory is used, so adding the starter by itself has to set
        // BehaviourComponentFactory.Instance.
        Run("new Starter\nadd Starter ComponentFactoryStarterBehaviour\nnew ARCamera\nadd ARCamera QCARBehaviour");
        GameObject go = new GameObject("Made");
        IBehaviourComponentFactory factory = BehaviourComponentFactory.Instance;
        // Each Add method must return a component of the matching behaviour type.
        Assert.IsType<MaskOutBehaviour>(factory.AddMaskOutBehaviour(go));
        Assert.IsType<VirtualButtonBehaviour>(factory.AddVirtualButtonBehaviour(go));
        Assert.IsType<TurnOffBehaviour>(factory.AddTurnOffBehaviour(go));
        Assert.IsType<ImageTargetBehaviour>(factory.AddImageTargetBehaviour(go));
        Assert.IsType<MarkerBehaviour>(factory.AddMarkerBehaviour(go));
        Assert.IsType<MultiTargetBehaviour>(factory.AddMultiTargetBehaviour(go));
        Assert.IsType<CylinderTargetBehaviour>(factory.AddCylinderTargetBehaviour(go));
        Assert.IsType<WordBehaviour>(factory.AddWordBehaviour(go));
        Assert.Equal("AndroidUnityPlayer", Get("ARCamera", "QCARBehaviour", "mAndroidUnityPlayer"));
        Assert.Equal("true", Get("ARCamera", "Camera", "enabled"));
    }

    /// <summary>
    /// Text is made a child of Word, since a second word after new names a parent.
    /// </summary>
    const string Masked = @"
new Mask cube
add Mask MaskOutBehaviour
set Mask MaskOutBehaviour maskMaterial DepthMask
new Plane cube
add Plane TurnOffBehaviour
new Word cube
new Text Word
add Word TurnOffWordBehaviour
frame";

    [Fact]
    public void WithTheARCameraMaskAndWireframesAreApplied()
    {
        // The two scripts join directly because Masked begins with a newline.
        Run("new ARCamera\nadd ARCamera QCARBehaviour" + Masked);
        Assert.Equal("DepthMask", Get("Mask", "Renderer", "sharedMaterials"));
        // With the AR camera present, the plane loses its renderer and mesh filter, and the word
        // loses its renderer and its Text child.
        Assert.Equal("null", Get("Plane", "GameObject", "renderer"));
        Assert.Null(GameObject.Find("Plane").GetComponent<MeshFilter>());
        Assert.Equal("null", Get("Word", "GameObject", "renderer"));
        Assert.Null(GameObject.Find("Text"));
    }

    [Fact]
    public void WithoutTheARCameraNothingIsRemoved()
    {
        Run(Masked);
        // Without the AR camera, the mask keeps the cube's default material.
        Assert.Equal("Default-Diffuse", Get("Mask", "Renderer", "sharedMaterials"));
        Assert.Equal("Plane", Get("Plane", "GameObject", "renderer"));
        Assert.Equal("Word", Get("Word", "GameObject", "renderer"));
        Assert.NotNull(GameObject.Find("Text"));
    }
}
