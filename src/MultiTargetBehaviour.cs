/// <summary>
/// Empty concrete multi-target behaviour that the component factory adds to objects.
/// </summary>
public class MultiTargetBehaviour : MultiTargetAbstractBehaviour
{
}
