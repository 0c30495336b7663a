using UnityEngine;

public partial class Cam
{
    //degrees of pitch for each unit of mouse y
    public float speed = 2f;
}
