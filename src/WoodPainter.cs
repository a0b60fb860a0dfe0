/*
 * On the first Update, in the editor or at runtime, lays wood pieces along an eased Bezier curve
 * through the control points. Each piece joins two neighbouring curve points, and widths grow
 * along the curve; started stops any second pass.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;

[ExecuteInEditMode]
public class WoodPainter : MonoBehaviour {

    public int subdivision = 5;

    public List<Transform> controlPoints;

    public Transform woodPrefab;

    public bool started = false;

	void Start () 
    {
    }
	
    void Update()
    {
        if (!started)
        {
            Vector3[] points = Interpolate.NewBezier(Interpolate.Ease(Interpolate.EaseType.EaseInOutQuad), controlPoints.Select(c => c.position).ToArray(), this.subdivision).ToArray();
            int i = 0;
            for (int j = 1; j < points.Length; j++)
            {
                var wood = Instantiate(woodPrefab);
                wood.parent = transform;
                float progress = (float)i / points.Length;
                // Width runs from 0.5 toward 2: with 11 points, segment 5 has progress 5/11 and a
                // width of about 1.18.
                float width = 0.5f * (1 - progress) + progress * 2;
                Common.SetPositionAndSize(wood, points[i], points[j], width, 2f);
                i++;
            }
            this.started = true;
        }
    }
}
