using UnityEngine;

/// <summary>
/// Respondible for leaving to splash scene upon hitting close button
/// </summary>
public class CloseBehaviour : MonoBehaviour
{
  #region PRIVATE_MEMBER_VARIABLES

  public string scene;

  private Rect btn_rect;
  private Texture2D btn_tex;

  private GUIStyle btn_style;

  #endregion // PRIVATE_MEMBER_VARIABLES

  // Use this for initialization
  void Start() 
  {
    float btn_size_w = TableLayout.SmallTogglePanelSize.x + 20;
    float btn_size_h = TableLayout.SmallTogglePanelSize.y + 20;

    // Top-right corner, 10 pixels in from the right edge, at the padded panel size.
    btn_rect = new Rect(Screen.width-10 - btn_size_w, 0, btn_size_w, btn_size_h);
    btn_tex = Resources.Load("Textures/Close") as Texture2D;

    btn_style = new GUIStyle();
    btn_style.alignment = TextAnchor.MiddleCenter;
    btn_style.border = new RectOffset(0,0,0,0);
    btn_style.fixedWidth = 0f;
    btn_style.fixedHeight = 0f;
    btn_style.stretchWidth = true;
    btn_style.stretchHeight = true;
  }

  // Update is called once per frame
  void Update() 
  {
  }

  void OnGUI()
  {
    if (GUI.Button(btn_rect, btn_tex, btn_style))
    {
      // The scene named in the inspector must be in the build.
      Application.LoadLevel(scene);
    }
  }
}
