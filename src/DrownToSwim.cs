using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DrownToSwim : MonoBehaviour
{
    Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        // Stays null when this GameObject has no Animator component.
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
