/*
 * Starts one Gas, then for each command-line number sets gaodu, runs one Update and prints three
 * floats Gas wrote to the material.
 */
#:project ../src/NeedsFilling_Demo.csproj
// Plays Unity's part for Gas: each argument is one frame's slider level.
using UnityEngine;

GameObject glass = new GameObject();
glass.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { new Vector3(0, 0, 0), new Vector3(0, 1, 0) } };
Material material = glass.AddComponent<Renderer>().material = new Material();
Gas.Gas gas = glass.AddComponent<Gas.Gas>();
gas._rongqi = gas._Parent = glass;
glass.SendMessage("Start");
foreach (string level in args)
{
    // float.Parse uses the current culture and throws on text that is not a number.
    gas.gaodu = float.Parse(level);
    glass.SendMessage("Update");
    Console.WriteLine($"gaodu {level}: _Gaodu {material.GetFloat("_Gaodu")} _Top {material.GetFloat("_Top")} _Discard {material.GetFloat("_Discard")}");
}
