/*
 * Base for UI screens that build grids of buttons from a prefab. Each Button created here sends
 * its clicks to the overridable ButtonClicked, which by default plays a click sound.
 * InitializeButtons sizes and places the cells inside a 750-wide area, starting 150 units below
 * the top, and fills the grid row by row.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using AssemblyCSharp;

public abstract class ButtonsContainerBehavior : MonoBehaviour
{
    protected GameObject InitializeUIElement(GameObject prefab, Transform parent, bool setParent = true)
    {
        GameObject instance = Instantiate(prefab);
        if (setParent)
        {
            instance.transform.SetParent(parent);
        }
        RectTransform rt = instance.GetComponent<RectTransform>();
        RectTransform srt = prefab.GetComponent<RectTransform>();

        // SetParent keeps the world position by default, which changes the local values. Copying
        // the prefab's local position and scale afterwards restores them.
        rt.localPosition = srt.localPosition;
        rt.localScale = srt.localScale;

        Button b = instance.GetComponent<Button>();

        if (b != null) {
            b.onClick.AddListener(() => { ButtonClicked(b); });
        }

        return instance;

    }
    protected GameObject[] InitializeButtons(GameObject prefab, string header, int numberOfItems, float padding, int cols, bool squareButtons = true)
    {
        GameObject[] result = new GameObject[numberOfItems];

        float yStart = 150;
        // Rounds up: 7 items in 3 columns gives 2 + 1 = 3 rows.
        float rows = numberOfItems / cols + (numberOfItems % cols > 0 ? 1 : 0);
        float yPos = yStart + padding;
        // Example with padding 20, 3 columns and 3 rows: xWidth = 710/3 - 20 ≈ 216.7 and ySize =
        // 460/3 - 20 ≈ 133.3. Squaring then sets both to 133.3, since the smallest of the two and
        // 200 is 133.3.
        float xWidth = (750 - 2 * padding) / cols - padding;
        float ySize = (650 - 2 * padding - yStart) / rows - padding;

        // square or not
        if (squareButtons)
        {
            float smallest = Mathf.Min(new float[] { xWidth, ySize, 200 });
            xWidth = ySize = smallest;
        }

        // Centres the row. Continuing the example, the row is 3*133.3 + 2*20 = 440 wide, so xStart
        // = (750 - 440)/2 = 155.
        float xStart = (750 - (xWidth * cols + padding * (cols - 1))) / 2;
        float xPos = xStart;

        // display the components
        for (int i = 0; i < numberOfItems; i++)
        {
            // Starts a new row after every cols items, moving down by one cell plus padding.
            if (i % cols == 0 && i != 0)
            {
                // bring to the new line
                yPos += ySize + padding;
                xPos = xStart;
            }
            GameObject go = InitializeUIElement(prefab, this.transform);
            go.name = i.ToString();
            RectTransform rt = go.GetComponent<RectTransform>();
            rt.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, xPos, xWidth);
            rt.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, yPos, ySize);

            xPos += xWidth + padding;

            result[i] = go;

        }

        return result;
    }

    public virtual void ButtonClicked(Button b)
    {
        SoundController.Instance.PlaySound(SoundController.SoundType.Click);
    }


}
