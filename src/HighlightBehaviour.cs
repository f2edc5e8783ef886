/*
 * On each mouse press, casts a ray from this object's camera through the pointer. When it hits one
 * of twelve assigned brain parts, that part gets the shared highlight material and every other
 * part gets its own material. A hit on any other collider changes nothing, and a press that hits
 * nothing puts all twelve parts back on their own materials, so at most one part is highlighted at
 * a time.
 */
using UnityEngine;

public class HighlightBehaviour : MonoBehaviour {
	/// <summary>
	/// Each part needs its own collider, since a hit is matched by the collider's own GameObject.
	/// It also needs a renderer, since every branch writes all twelve renderers.
	/// </summary>
	public GameObject leftBasal;
	public GameObject rightBasal;
	public GameObject brainStem;
	public GameObject cerebellum;
	public GameObject leftHemisphere;
	public GameObject rightHemisphere;
	public GameObject corpusCollosum;
	public GameObject hippocampLeft;
	public GameObject hippocampRight;
	public GameObject limbicSystem;
	public GameObject thalamus;
	public GameObject ventricle;
	
	/// <summary>
	/// Shared material put on whichever part is picked; the fields after it are each part's normal
	/// material, restored when another part is picked or the press misses.
	/// </summary>
	public Material highlight;
	public Material leftBasalMat;
	public Material rightBasalMat;
	public Material brainStemMat;
	public Material cerebellumMat;
	public Material leftHemisphereMat;
	public Material rightHemisphereMat;
	public Material corpusCollosumMat;
	public Material hippocampLeftMat;
	public Material hippocampRightMat;
	public Material limbicSystemMat;
	
	/// <summary>
	/// Thalamus and ventricle materials complete the set: one normal material per part, twelve in
	/// all, plus the shared highlight.
	/// </summary>
	public Material thalamusMat;
	public Material ventricleMat;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Acts only on the frame the button goes down, so holding it doesn't repeat the raycast.
		if(Input.GetMouseButtonDown(0))
		{
			// Ray, to throw it at my gameobjects
			Ray ray = camera.ScreenPointToRay (Input.mousePosition);
			
			RaycastHit hit;
			// Raycast reports the first collider along the ray, so a part in front hides the ones
			// behind it from the pick.
			if(Physics.Raycast (ray, out hit))
			{
				// These blocks are separate ifs, not else-ifs. Because the hit collider belongs to
				// a single object, only the block whose field is that object runs. If two fields
				// were set to the same object, both blocks would run and the later one would
				// decide the materials.
				if(hit.collider.gameObject == leftBasal)
				{
					// Example: picking the left basal after the thalamus was highlighted puts
					// highlight here and thalamusMat back on the thalamus.
					leftBasal.renderer.material = highlight;
					// Every other part is reset, not just the last one picked, because nothing
					// records which part was highlighted before.
					rightBasal.renderer.material = rightBasalMat;
					brainStem.renderer.material = brainStemMat;
					cerebellum.renderer.material = cerebellumMat;
					leftHemisphere.renderer.material = leftHemisphereMat;
					rightHemisphere.renderer.material = rightHemisphereMat;
					corpusCollosum.renderer.material = corpusCollosumMat;
					hippocampLeft.renderer.material = hippocampLeftMat;
					hippocampRight.renderer.material = hippocampRightMat;
					limbicSystem.renderer.material = limbicSystemMat;
					ventricle.renderer.material = ventricleMat;
					thalamus.renderer.material = thalamusMat;
				}
				
				// Same pattern for each remaining part: highlight the hit part, then restore the
				// other eleven.
				if(hit.collider.gameObject == rightBasal)
				{
					rightBasal.renderer.material = highlight;
					leftBasal.renderer.material = leftBasalMat;
					brainStem.renderer.material = brainStemMat;
					cerebellum.renderer.material = cerebellumMat;
					leftHemisphere.renderer.material = leftHemisphereMat;
					rightHemisphere.renderer.material = rightHemisphereMat;
					corpusCollosum.renderer.material = corpusCollosumMat;
					hippocampLeft.renderer.material = hippocampLeftMat;
					hippocampRight.renderer.material = hippocampRightMat;
					limbicSystem.renderer.material = limbicSystemMat;
					ventricle.renderer.material = ventricleMat;
					thalamus.renderer.material = thalamusMat;
				}
				
				if(hit.collider.gameObject == brainStem)
				{
					brainStem.renderer.material = highlight;
					leftBasal.renderer.material = leftBasalMat;
					rightBasal.renderer.material = rightBasalMat;
					cerebellum.renderer.material = cerebellumMat;
					leftHemisphere.renderer.material = leftHemisphereMat;
					rightHemisphere.renderer.material = rightHemisphereMat;
					corpusCollosum.renderer.material = corpusCollosumMat;
					hippocampLeft.renderer.material = hippocampLeftMat;
					hippocampRight.renderer.material = hippocampRightMat;
					limbicSystem.renderer.material = limbicSystemMat;
					ventricle.renderer.material = ventricleMat;
					thalamus.renderer.material = thalamusMat;
				}
				
				// Picking the cerebellum twice in a row just reassigns the same materials; nothing
				// toggles off.
				if(hit.collider.gameObject == cerebellum)
				{
					cerebellum.renderer.material = highlight;
					brainStem.renderer.material = brainStemMat;
					leftBasal.renderer.material = leftBasalMat;
					rightBasal.renderer.material = rightBasalMat;
					leftHemisphere.renderer.material = leftHemisphereMat;
					rightHemisphere.renderer.material = rightHemisphereMat;
					corpusCollosum.renderer.material = corpusCollosumMat;
					hippocampLeft.renderer.material = hippocampLeftMat;
					hippocampRight.renderer.material = hippocampRightMat;
					limbicSystem.renderer.material = limbicSystemMat;
					ventricle.renderer.material = ventricleMat;
					thalamus.renderer.material = thalamusMat;
				}
				
				// The resets can come in any order, since each line writes a different part's
				// renderer.
				if(hit.collider.gameObject == leftHemisphere)
				{
					leftHemisphere.renderer.material = highlight;
					leftBasal.renderer.material = leftBasalMat;
					rightBasal.renderer.material = rightBasalMat;
					brainStem.renderer.material = brainStemMat;
					cerebellum.renderer.material = cerebellumMat;
					rightHemisphere.renderer.material = rightHemisphereMat;
					corpusCollosum.renderer.material = corpusCollosumMat;
					hippocampLeft.renderer.material = hippocampLeftMat;
					hippocampRight.renderer.material = hippocampRightMat;
					limbicSystem.renderer.material = limbicSystemMat;
					ventricle.renderer.material = ventricleMat;
					thalamus.renderer.material = thalamusMat;
				}
				
				// Picking the right hemisphere after the left moves the highlight: this block puts
				// highlight on the right and leftHemisphereMat back on the left.
				if(hit.collider.gameObject == rightHemisphere)
				{
					rightHemisphere.renderer.material = highlight;
					leftHemisphere.renderer.material = leftHemisphereMat;
					leftBasal.renderer.material = leftBasalMat;
					rightBasal.renderer.material = rightBasalMat;
					brainStem.renderer.material = brainStemMat;
					cerebellum.renderer.material = cerebellumMat;
					corpusCollosum.renderer.material = corpusCollosumMat;
					hippocampLeft.renderer.material = hippocampLeftMat;
					hippocampRight.renderer.material = hippocampRightMat;
					limbicSystem.renderer.material = limbicSystemMat;
					ventricle.renderer.material = ventricleMat;
					thalamus.renderer.material = thalamusMat;
				}
				
				// Corpus callosum picked: it alone is highlighted, and both hemispheres return to
				// their own materials.
				if(hit.collider.gameObject == corpusCollosum)
				{
					corpusCollosum.renderer.material = highlight;
					rightHemisphere.renderer.material = rightHemisphereMat;
					leftHemisphere.renderer.material = leftHemisphereMat;
					leftBasal.renderer.material = leftBasalMat;
					rightBasal.renderer.material = rightBasalMat;
					brainStem.renderer.material = brainStemMat;
					cerebellum.renderer.material = cerebellumMat;
					hippocampLeft.renderer.material = hippocampLeftMat;
					hippocampRight.renderer.material = hippocampRightMat;
					limbicSystem.renderer.material = limbicSystemMat;
					ventricle.renderer.material = ventricleMat;
					thalamus.renderer.material = thalamusMat;
				}
				
				// The two hippocampus halves are separate targets, so picking one restores the
				// other.
				if(hit.collider.gameObject == hippocampLeft)
				{
					hippocampLeft.renderer.material = highlight;
					corpusCollosum.renderer.material = corpusCollosumMat;
					rightHemisphere.renderer.material = rightHemisphereMat;
					leftHemisphere.renderer.material = leftHemisphereMat;
					leftBasal.renderer.material = leftBasalMat;
					rightBasal.renderer.material = rightBasalMat;
					brainStem.renderer.material = brainStemMat;
					cerebellum.renderer.material = cerebellumMat;
					hippocampRight.renderer.material = hippocampRightMat;
					limbicSystem.renderer.material = limbicSystemMat;
					ventricle.renderer.material = ventricleMat;
					thalamus.renderer.material = thalamusMat;
				}
				// Right hippocampus picked: the left half returns to hippocampLeftMat in the same
				// frame, so both halves are never highlighted together.
				if(hit.collider.gameObject == hippocampRight)
				{
					hippocampRight.renderer.material = highlight;
					hippocampLeft.renderer.material = hippocampLeftMat;
					corpusCollosum.renderer.material = corpusCollosumMat;
					rightHemisphere.renderer.material = rightHemisphereMat;
					leftHemisphere.renderer.material = leftHemisphereMat;
					leftBasal.renderer.material = leftBasalMat;
					rightBasal.renderer.material = rightBasalMat;
					brainStem.renderer.material = brainStemMat;
					cerebellum.renderer.material = cerebellumMat;
					limbicSystem.renderer.material = limbicSystemMat;
					ventricle.renderer.material = ventricleMat;
					thalamus.renderer.material = thalamusMat;
				}
				
				// Picking the limbic system highlights only its own object; the hippocampus halves
				// stay on their own materials, since they are matched separately.
				if(hit.collider.gameObject == limbicSystem)
				{
					limbicSystem.renderer.material = highlight;
					hippocampRight.renderer.material = hippocampRightMat;
					hippocampLeft.renderer.material = hippocampLeftMat;
					corpusCollosum.renderer.material = corpusCollosumMat;
					rightHemisphere.renderer.material = rightHemisphereMat;
					leftHemisphere.renderer.material = leftHemisphereMat;
					leftBasal.renderer.material = leftBasalMat;
					rightBasal.renderer.material = rightBasalMat;
					brainStem.renderer.material = brainStemMat;
					cerebellum.renderer.material = cerebellumMat;
					thalamus.renderer.material = thalamusMat;
					ventricle.renderer.material = ventricleMat;
				}
				
				// Thalamus picked: as in each block, eleven resets follow the one highlight line.
				if(hit.collider.gameObject == thalamus)
				{
					thalamus.renderer.material = highlight;
					limbicSystem.renderer.material = limbicSystemMat;
					hippocampRight.renderer.material = hippocampRightMat;
					hippocampLeft.renderer.material = hippocampLeftMat;
					corpusCollosum.renderer.material = corpusCollosumMat;
					rightHemisphere.renderer.material = rightHemisphereMat;
					leftHemisphere.renderer.material = leftHemisphereMat;
					leftBasal.renderer.material = leftBasalMat;
					rightBasal.renderer.material = rightBasalMat;
					brainStem.renderer.material = brainStemMat;
					cerebellum.renderer.material = cerebellumMat;
					ventricle.renderer.material = ventricleMat;
				}
				
				// Ventricle is the last check; after it, a hit on any other collider leaves the
				// current highlight as it is.
				if(hit.collider.gameObject == ventricle)
				{
					ventricle.renderer.material = highlight;
					thalamus.renderer.material = thalamusMat;
					limbicSystem.renderer.material = limbicSystemMat;
					hippocampRight.renderer.material = hippocampRightMat;
					hippocampLeft.renderer.material = hippocampLeftMat;
					corpusCollosum.renderer.material = corpusCollosumMat;
					rightHemisphere.renderer.material = rightHemisphereMat;
					leftHemisphere.renderer.material = leftHemisphereMat;
					leftBasal.renderer.material = leftBasalMat;
					rightBasal.renderer.material = rightBasalMat;
					brainStem.renderer.material = brainStemMat;
					cerebellum.renderer.material = cerebellumMat;
				}
			}
			
			else
			{
				// Nothing was hit: clear any highlight by putting all twelve parts back on their
				// own materials.
				ventricle.renderer.material = ventricleMat;
				thalamus.renderer.material = thalamusMat;
				limbicSystem.renderer.material = limbicSystemMat;
				hippocampRight.renderer.material = hippocampRightMat;
				hippocampLeft.renderer.material = hippocampLeftMat;
				corpusCollosum.renderer.material = corpusCollosumMat;
				rightHemisphere.renderer.material = rightHemisphereMat;
				leftHemisphere.renderer.material = leftHemisphereMat;
				leftBasal.renderer.material = leftBasalMat;
				rightBasal.renderer.material = rightBasalMat;
				brainStem.renderer.material = brainStemMat;
				cerebellum.renderer.material = cerebellumMat;
			}
		}
	}
}
