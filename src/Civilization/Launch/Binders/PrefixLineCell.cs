/*
 * Switches a group of line images together: every non-null CStateImage in lines goes to state 1
 * when active and state 0 when inactive. The cell starts inactive, and callers change it only
 * through the write-only Active property. ConditionID and PointID come from serialized fields and
 * cannot be set from code.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI.Extends;
namespace Civilization.Launch.Binders
{
    public class PrefixLineCell : MonoBehaviour
    {
        private const int INACTIVESTATE = 0;
        private const int ACTIVESTATE = 1;

        [SerializeField]
        private int m_conditionID;
        public int ConditionID { get { return m_conditionID; } }

        [SerializeField]
        private int m_pointID;
        public int PointID { get { return m_pointID; } }

        public List<CStateImage> lines;

        private bool active;

        public bool Active
        {
            set
            {
                active = value;
                if (active)
                {
                    Activate();
                }
                else
                {
                    InActivate();
                }
            }
        }


        // Use this for initialization
        void Start()
        {
            InActivate();   
        }

        // Update is called once per frame
        void Update()
        {
        }

        void Activate()
        {
            if (lines != null && lines.Count > 0)
            {
                for (int i = 0; i < lines.Count; i++)
                {
                    if (lines[i] != null)
                    {
                        lines[i].SetState(ACTIVESTATE);
                    }
                }
            }
        }

        void InActivate()
        {
            if (lines != null && lines.Count > 0)
            {
                for (int i = 0; i < lines.Count; i++)
                {
                    if (lines[i] != null)
                    {
                        lines[i].SetState(INACTIVESTATE);
                    }
                }
            }
        }
    }
}
