/*
 * Checks, through the stub engine, the floats and color Gas writes to the glass material: each
 * test gets a freshly started glass with vertex heights 0.2 to 0.6, position y 2, scale 2 and
 * Speed 0.3, then calls Gas methods or Update and reads the material back.
 */
using UnityEngine;
using Xunit;

namespace Gas
{
    public class GasTests
    {
        GameObject glass = new GameObject();
        /// <summary>
        /// Assertions read this same instance, which the constructor hands to the Renderer, so they
        /// see what Gas wrote.
        /// </summary>
        Material material = new Material();
        Gas gas;

        public GasTests()
        {
            glass.AddComponent<MeshFilter>().mesh = new Mesh { vertices = new[] { new Vector3(0, 0.4f, 0), new Vector3(0, 0.6f, 0), new Vector3(0, 0.2f, 0) } };
            glass.AddComponent<Renderer>().material = material;
            glass.transform.position = new Vector3(0, 2, 0);
            glass.transform.localScale = new Vector3(2, 2, 2);
            gas = glass.AddComponent<Gas>();
            gas._rongqi = gas._Parent = glass;
            gas.Speed = 0.3f;
            glass.SendMessage("Start");
        }

        [Fact]
        public void SetGaoDuSendsTheLevel()
        {
            gas.SetGaoDu(0.5f);
            Assert.Equal(0.799f, material.GetFloat("_Gaodu"), 4);
            Assert.Equal(2, material.GetFloat("_Discard"));
            Assert.Equal(0.3f, material.GetFloat("_v_speed"));
            Assert.Equal(2, material.GetFloat("_Scale"));
            gas.SetGaoDu(2);
            // The expected 1.2 matches the highest vertex height 0.6 times the scale 2.
            Assert.Equal(1.2f, material.GetFloat("_Gaodu"), 4);
            gas.SetGaoDu(-1);
            Assert.Equal(0.398f, material.GetFloat("_Gaodu"), 4);
        }

        [Fact]
        public void SetColorSetsColor()
        {
            gas.SetColor(new Color(1, 0, 0));
            Assert.Equal(new Color(1, 0, 0), material.GetColor("_Color"));
        }

        [Fact]
        public void SetTopSendsToTheNewMaterial()
        {
            Material other = new Material();
            gas.SetMaterial(other);
            gas.SetTop(1);
            Assert.Equal(1.2f, other.GetFloat("_Top"), 4);
        }

        [Fact]
        public void UpdateFollowsTheGlass()
        {
            glass.SendMessage("Update");
            // Before gaodu is assigned, Update yields the same 0.398 that SetGaoDu(-1) gave.
            Assert.Equal(0.398f, material.GetFloat("_Gaodu"), 4);
            glass.transform.position = new Vector3(0, 3, 0);
            glass.SendMessage("Update");
            // _Discard follows the moved glass, 3 instead of 2, without Start being sent again.
            Assert.Equal(3, material.GetFloat("_Discard"));
            gas.gaodu = 1;
            glass.SendMessage("Update");
            Assert.Equal(1.2f, material.GetFloat("_Gaodu"), 4);
        }
    }
}
