/*
 * Spins the images of the player's selected car and gun in opposite directions at 150 degrees per
 * second, rereading both selections from GameManager each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageRotator : MonoBehaviour
{
    public static ImageRotator instance;
    public Image[] images;
    public RectTransform[] rectTransforms;
    private Quaternion originalRotation;
    private int selectedCarIndex;
    private int selectedGunIndex;
    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        originalRotation = Quaternion.identity;
        IndexItems();
    }

    // Update is called once per frame
    void Update()
    {
        IndexItems();
        images[selectedCarIndex].transform.Rotate(-new Vector3(0, 0, 1) * Time.deltaTime * 150);
        // A negative gun index, as in LayFoundation's -1, means no gun image spins.
        if (selectedGunIndex >= 0)
            images[selectedGunIndex].transform.Rotate(new Vector3(0, 0, 1) * Time.deltaTime * 150);
    }

    void IndexItems()
    {
        selectedCarIndex = GameManager.getUserSelectedCAR();
        selectedGunIndex = GameManager.getUserSelectedGUN();
    }

    /// <summary>
    /// Puts one image back to identity rotation.
    /// </summary>
    public void RestoreRotation(int index)
    {
        images[index].transform.rotation = originalRotation;
    }
}
