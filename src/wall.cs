/*
 * Cycles the wall material's hue back and forth each frame, at full saturation and brightness, at
 * a rate set by Speed.
 */
using UnityEngine;

public class wall : MonoBehaviour
{
    Renderer rend;
    public float Speed = 0.2f;

    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    void Update()
    {
        rend.material.SetColor("_Color", HSBColor.ToColor( new HSBColor(Mathf.PingPong(Time.time*Speed, 1), 1, 1)));
    }
}
