/*
 * Sets up a gameplay run on Start and then builds a floor of tiles from Mapdata. It replaces Bin's
 * four car lists and resets StaticC.count and StaticC.Playing. It raises the ambient light and
 * shows the canvas. It sets Skull.live to 0, which hides every skull image. Skull reaches this
 * component through Camera.main, so the camera is moved above the map and tilted 80 degrees down
 * before Genarate runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Main : MonoBehaviour {
    public GameObject road1;
    public GameObject road2;
    public GameObject line;
    public GameObject plane;
    public Canvas canvas;
    public Image img;
    public Image BG;
    /// <summary>
    /// Found by the name "Sound" in Start.
    /// </summary>
    public GameObject sound { get; set; }
    
    /// <summary>
    /// Indexed [layer, row, column]; every cell is 5, so Genarate places only plane tiles.
    /// </summary>
    int[,,] Mapdata = new int[1, 7, 7]
  {{
    {    5,5,5,5,5,5,5 },
    {   5,5,5,5,5,5,5 },
    {    5,5,5,5,5,5,5 },
{     5,5,5,5,5,5,5 },
{     5,5,5,5,5,5,5 },
    {   5,5,5,5,5,5,5 },
    {    5,5,5,5,5,5,5 },
   }}
    ;
    // Use this for initialization
    void Start () {
        sound = GameObject.Find("Sound");
        // These are assigned through the class name, so new lists here mean a run begins with
        // empty lists rather than ones kept from earlier.
        Bin.NCar = new List<GameObject>();
        Bin.BCar = new List<GameObject>();
        Bin.VCar = new List<GameObject>();
        Bin.TCar = new List<GameObject>();
        // Skull sets Playing back to false once live reaches 5.
        StaticC.count = 10;
        StaticC.Playing = true;
        RenderSettings.ambientIntensity = 1.5f;
        canvas.gameObject.SetActive(true);
        // Goes through Skull's setter, so all five skull images are hidden as well.
        GetComponent<Skull>().live = 0;
        BG.gameObject.SetActive(false);
        transform.position = new Vector3(0, 17.56f, 11f);
        transform.localRotation = Quaternion.Euler(new Vector3(80, 0, 0));
        Genarate();
    }

    /// <summary>
    /// Places one prefab per cell, chosen by code: 2 gives road2, 3 gives road1, 4 gives line, and
    /// 5 or 11 gives plane. Any other value leaves the cell empty. The row index becomes world x,
    /// the layer becomes height, and the column becomes world z, so cell [0,2,6] lands at (2,0,6).
    /// Each tile is rotated -90 degrees about X.
    /// </summary>
    void Genarate()
    {
        for (int x = 0; x < Mapdata.GetLength(0); x++)
        {
            for (int y = 0; y < Mapdata.GetLength(1); y++)
            {
                for (int z = 0; z < Mapdata.GetLength(2); z++)
                {
                    if (Mapdata[x, y, z] == 2)
                    {
                        Instantiate(road2, new Vector3(y, x, z), Quaternion.Euler(new Vector3(-90, 0, 0)));
                    }
                    else if (Mapdata[x, y, z] == 3)
                    {
                        Instantiate(road1, new Vector3(y, x, z),Quaternion.Euler(new Vector3(-90,0,0)));
                    }
                    else if (Mapdata[x, y, z] == 4)
                    {
                        Instantiate(line, new Vector3(y, x, z), Quaternion.Euler(new Vector3(-90, 0, 0)));
                    }else if (Mapdata[x, y, z] == 11)
                    {
                        Instantiate(plane, new Vector3(y, x, z), Quaternion.Euler(new Vector3(-90, 0, 0)));
                    }else if(Mapdata[x, y, z] == 5)
                    {
                        Instantiate(plane, new Vector3(y, x, z), Quaternion.Euler(new Vector3(-90, 0, 0)));
                    }
                }
            }
        }
    }
    
}
