/*
 * Runs in edit mode too. It replaces the LineRenderer's own loop with an open line whose two ends
 * meet, and undoes this when loop is cleared; changed records which form the positions are
 * currently in.
 */
using UnityEngine;


[ExecuteInEditMode]
public class LineRenderer_Fix : MonoBehaviour
{

    public bool loop;
    [SerializeField] bool changed;

    LineRenderer lr;

    void OnEnable()
    {
        lr = GetComponent<LineRenderer>();
    }

    void Update()
    {
        if (loop && !changed)
        {
            lr.loop = false;
            lr.numCapVertices = 0;
            // Example with 3 points p0, p1, p2: the array becomes M, p0, p1, p2, M, where M is the
            // midpoint of p0 and p2, so the closing seam sits in the middle of a segment.
            Vector3[] positions = new Vector3[GetComponent<LineRenderer>().positionCount + 2];
            GetComponent<LineRenderer>().GetPositions(positions);

            for (int i = 0; i < positions.Length - 2; i++)
            {
                positions[positions.Length - 2 - i] = positions[positions.Length - 3 - i];
            }

            positions[positions.Length - 1] = new Vector3((positions[1].x + positions[positions.Length - 2].x) / 2, (positions[1].y + positions[positions.Length - 2].y) / 2, (positions[1].z + positions[positions.Length - 2].z) / 2);
            positions[0] = positions[positions.Length - 1];

            GetComponent<LineRenderer>().positionCount = positions.Length;
            GetComponent<LineRenderer>().SetPositions(positions);
            changed = true;
        }

        if (!loop && changed)
        {
           Vector3[] positions = new Vector3[GetComponent<LineRenderer>().positionCount];
            GetComponent<LineRenderer>().GetPositions(positions);

            for (int i = 0; i < positions.Length - 1; i++)
            {
                positions[i] = positions[i + 1];
            }

            // Shifting left drops the leading M, and cutting two entries leaves p0 up to the last
            // original point.
            GetComponent<LineRenderer>().positionCount = positions.Length - 2;
            GetComponent<LineRenderer>().SetPositions(positions);
            changed = false;
        }
    }
}
