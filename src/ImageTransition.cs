/*
 * Component holding one UI Image reference, assignable in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI; 

public class ImageTransition : MonoBehaviour {

    public Image image;

}
