/// <summary>
/// Callback pair that receives the ToggleButtonPanel whose checked state is involved.
/// </summary>
public interface IToggleEventHandler {

	void OnCheckedChanging (ToggleButtonPanel sender);
	void OnCheckedChanged (ToggleButtonPanel sender);
}
