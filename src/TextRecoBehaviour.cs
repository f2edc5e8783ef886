/*
 * Empty concrete subclass so Unity can attach the text recognition behaviour.
 */
using UnityEngine;

public class TextRecoBehaviour : TextRecoAbstractBehaviour
{
}
