/*
 * Drives a fill shader on the container object. It reads the vertical vertex bounds of the
 * container's mesh once, maps the 0–1 gaodu and Top values onto those bounds scaled by the
 * parent's x scale, and writes them into the material together with the container's world height,
 * Speed and scale. Update pushes again only when something changes.
 */
using UnityEngine;

namespace Gas
{
	public class Gas :  MonoBehaviour
	{
        public GameObject _rongqi;
		public GameObject _Parent;
		[Range(0, 1)]
		public float gaodu;

		[Range(0, 1)]
		public float Top; 

		float _max = 0.07f;
		float _min = -0.07f;

		float _gaodu = 0;
		float _Top = 0;
		float _Scale = 1;

        [Range(0, 1)]
        public float Speed;

		bool bInit = false;
		Vector3 _LastPosition = Vector3.zero;
		Vector3 _LastRotation = Vector3.zero;

		float _LastGaodu=0;
		float _LastTop=0;

		Mesh mesh;
		Material material;
		
		Vector3 shijie;
		Vector3[] _Vertices;



		/// <summary>
		/// Order matters here: the vertices must be read before the bounds are found, and the
		/// material must be fetched before CaculteTypeAndMove writes to it.
		/// </summary>
		public void Init()
		{
			gaodu = 0;
			GetGlassMesh ();
			CaculteMax_Min ();
			_Scale = _Parent.transform.localScale.x;
			_gaodu = CaculteRevert (_min*_Scale,_max*_Scale, gaodu);
			_Top = CaculteRevert (_max*_Scale, _min*_Scale, Top);
			material = _rongqi.GetComponent<Renderer>().material;
			CaculteTypeAndMove ();
			_LastPosition = _rongqi.transform.position;
			_LastRotation = _rongqi.transform.eulerAngles;
            _LastGaodu = gaodu;
            _LastTop = Top;
            bInit = true;
		}

		public void SetGaoDu(float level)
		{
			gaodu = level;
            CaculteTypeAndMove();
            _LastGaodu = gaodu;
		}

		public void SetTop(float level)
		{
			Top = level;
            CaculteTypeAndMove();
            _LastTop = Top;
		}

        public void SetColor(Color color)
        {
            material.SetColor("_Color", color);
        }

        public void SetMaterial(Material mat)
        {
            material = mat;
        }

		void Start ()
		{
			// Skips Init when it has already been called, so gaodu is not reset to 0 a second
			// time.
			if (!bInit) Init ();
		}

		/// <summary>
		/// Clamps x to 0..1, then interpolates from max at x=0 to min at x=1; for example,
		/// min=-0.07, max=0.07 and x=0.25 give 0.0525-0.0175=0.035.
		/// </summary>
		static float CaculteRevert(float min,float max,float x)
		{
			x = x < 0 ? 0.0f : x;
			x = x > 1 ? 1.0f : x;
			return  max * (1 - x) + min * x;
		}

		/// <summary>
		/// Needs _Vertices already filled by GetGlassMesh with at least one vertex; it finds the
		/// lowest and highest local y, then lowers the minimum by 0.001.
		/// </summary>
		void CaculteMax_Min()
		{
			_max = _Vertices [0].y;
			_min = _Vertices [0].y;
			for (int i = 0; i < _Vertices.Length; ++i) 
			{
				if(_Vertices[i].y>_max)_max = _Vertices[i].y;
				if(_Vertices[i].y<_min)_min = _Vertices[i].y;
			}
			_min -= 0.001f;
		}

		void CaculteTypeAndMove()
		{
			shijie = _rongqi.transform.position;
			_Scale = _Parent.transform.localScale.x;
			_gaodu = CaculteRevert (_max*_Scale,_min*_Scale, gaodu);
			_Top = CaculteRevert (_max*_Scale, _min*_Scale, Top);
			material.SetFloat ("_Discard", shijie.y);
			material.SetFloat ("_Gaodu", _gaodu);
            material.SetFloat ("_Top", _Top);
			material.SetFloat ("_v_speed", Speed);
			material.SetFloat ("_Scale", _Scale);
		}

		void GetGlassMesh()
		{
			MeshFilter mf = _rongqi.GetComponent<MeshFilter> (); 
			if (mf == null)
			{
				Debug.LogError ("未设定Mesh对象");
			}
			mesh = mf.mesh;
			if(mesh != null)_Vertices = mesh.vertices;
		}

        void Update()
        {
            // Compares against the values cached at the last push, so the material is updated only
            // on change.
            if (_LastRotation != _rongqi.transform.eulerAngles || _LastPosition != _rongqi.transform.position || _LastTop!=Top || _LastGaodu!=gaodu)
            {
                CaculteTypeAndMove();
                _LastRotation = _rongqi.transform.eulerAngles;
                _LastPosition = _rongqi.transform.position;
				_LastTop = Top;
				_LastGaodu = gaodu;
            }
        }
	}
}
