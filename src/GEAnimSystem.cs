/*
 * Subclass of GUIAnimSystem that declares empty Start and Update methods and adds nothing else.
 */
using UnityEngine;

public class GEAnimSystem : GUIAnimSystem {

    void Start() {}

    void Update() {}
}
