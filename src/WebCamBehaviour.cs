/*
 * Empty concrete webcam behaviour; Unity requires a Camera on the same object.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class WebCamBehaviour: WebCamAbstractBehaviour
{
}
