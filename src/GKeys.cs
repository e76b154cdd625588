/*
 * Keeps one MyToolObj instance alive by recreating it whenever it has been destroyed.
 */
using UnityEngine;
using System.Windows.Forms;
namespace GALSAVIK
{
    public class GKeys : MonoBehaviour
    {
        private bool isshow = true;

        private GameObject MyTool;
        void Start()
        {
            
        }
        void Update()
        {
            // Unity reports a destroyed object as null, so a new one is made on the next frame.
            if (MyTool == null)
            {
                MyTool = new GameObject("MyToolObj");
                MyTool.AddComponent<MyToolObj>();
            }
        }
    }
}
