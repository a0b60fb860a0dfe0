/*
 * Spawns one tinted egg per Emit call, as a sibling of this object's parent. It is placed at the
 * parent's local y and at the parent's local x plus up to 2 units either side.
 */
using UnityEngine;

public class EggsEmitterBehavior : MonoBehaviour {
	public Transform eggPrefab;
	public Color color;

    public void Emit()
    {
        Transform eggTransform = Instantiate(eggPrefab);
        eggTransform.GetComponent<SpriteRenderer>().color = color;
        eggTransform.transform.SetParent(transform.parent.parent);
        eggTransform.transform.localPosition = new Vector3(
			transform.parent.localPosition.x + Random.Range(-2f, 2f), 
			transform.parent.localPosition.y);
    }

}
