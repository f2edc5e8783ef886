/// <summary>
/// Empty concrete word behaviour that AddWordBehaviour in the component factory creates.
/// </summary>
public class WordBehaviour : WordAbstractBehaviour
{  
}
