/*
 * Contract for a car: name, velocity, status flag and two UI images.
 */
using UnityEngine;
using UnityEngine.UI;

public interface ICar  {
    string Name { get; set; }
    float Velocity { get; set; }
    bool Status { get; set; }
    Image Warning { get; set; }
    Image IncarFront { get; set; }
}
