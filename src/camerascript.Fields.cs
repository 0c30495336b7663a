using System.Collections.Generic;
using UnityEngine;

public partial class camerascript
{
    //units moved a second
    public float speed = 10f;
    //degrees of yaw for each unit of mouse x
    public float camspeed = 2f;

    List<int> updown;
    List<int> fwdback;
    List<int> leftright;
    GameObject terrain;
}
