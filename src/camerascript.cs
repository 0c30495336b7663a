using System.Collections.Generic;
using UnityEngine;

public partial class camerascript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = false;
        // Each list holds the held keys for one axis, with the newest press at index 0. Releasing
        // that key falls back to the direction still held.
        updown = new List<int> ();
        fwdback = new List<int>();
        leftright = new List<int>();

        terrain = GameObject.Find("QuadTerrain");
        PerlinNoise script = terrain.GetComponent<PerlinNoise>();
        // The camera starts over the centre of the terrain at height 20. The centre is found with
        // integer division in the same way as in PerlinNoise.
        transform.position = new Vector3((script.xchunks * script.chunksize) / 2, 20, (script.zchunks * script.chunksize) / 2);
    }

    // Update is called once per frame
    void Update()
    {
        //rotation calculation with x being shifted to make camera move like FPS camera
        transform.Rotate(new Vector3(0, Input.GetAxis("Mouse X") * camspeed, 0));
        // Roll is zeroed every frame so the yaw from Rotate cannot tilt the horizon.
        transform.rotation = Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, 0);

        //movement algorithm, using a list for each axis in order to keep track of the most recent movements in the direction
        //by keeping track of the keys pressed (use of KeyUp and KeyDown method)
        if(Input.GetKeyDown("space") && !updown.Contains(1))
        {
            updown.Insert(0, 1);
        }
        else if(Input.GetKeyUp("space"))
        {
            updown.Remove(1);
        }
        if (Input.GetKeyDown(KeyCode.LeftShift) && !updown.Contains(-1))
        {
            updown.Insert(0, -1);
        }
        else if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            updown.Remove(-1);
        }

        if (Input.GetKeyDown(KeyCode.W) && !fwdback.Contains(1))
        {
            fwdback.Insert(0, 1);
        }
        else if (Input.GetKeyUp(KeyCode.W))
        {
            fwdback.Remove(1);
        }
        if (Input.GetKeyDown(KeyCode.S) && !fwdback.Contains(-1))
        {
            fwdback.Insert(0, -1);
        }
        else if (Input.GetKeyUp(KeyCode.S))
        {
            fwdback.Remove(-1);
        }

        // On this axis, 1 means A, and A moves along negative local x, which is left.
        if (Input.GetKeyDown(KeyCode.A) && !leftright.Contains(1))
        {
            leftright.Insert(0, 1);
        }
        else if (Input.GetKeyUp(KeyCode.A))
        {
            leftright.Remove(1);
        }
        if (Input.GetKeyDown(KeyCode.D) && !leftright.Contains(-1))
        {
            leftright.Insert(0, -1);
        }
        else if (Input.GetKeyUp(KeyCode.D))
        {
            leftright.Remove(-1);
        }

        //the first index of each list is actuated upon to account for the most recent state given that a key has not been disabled
        if (updown.Count > 0)
        {
            if (updown[0] == 1)
            {
                // Vertical movement uses world space, so it stays straight up and down whatever
                // the pitch. Forward and sideways movement follow the camera's own axes.
                transform.Translate(0, speed * Time.deltaTime, 0, Space.World);
            }
            else
            {
                transform.Translate(0, -speed * Time.deltaTime, 0, Space.World);
            }
        }
        if (fwdback.Count > 0)
        {
            if (fwdback[0] == 1)
            {
                transform.Translate(0, 0, speed * Time.deltaTime);
            }
            else
            {
                transform.Translate(0, 0, -speed * Time.deltaTime);
            }
        }
        if (leftright.Count > 0)
        {
            if (leftright[0] == 1)
            {
                transform.Translate(-speed * Time.deltaTime, 0, 0);
            }
            else
            {
                transform.Translate(speed * Time.deltaTime, 0, 0);
            }
        }
    }
}
