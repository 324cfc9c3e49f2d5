/*
 * Keeps an ordered list of CToolComponent records that AddComponent builds from raw values.
 * Callers look components up by id with Find or by position with GetIndex, and both return null
 * instead of throwing when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RenleLio
{
    public class CToolComponentCollection
    {
        private List<CToolComponent> m_tcList;

        public CToolComponentCollection()
        {
            m_tcList = new List<CToolComponent>();
        }

        public int NumToolsComponents()
        {
            return m_tcList.Count;
        }

        /// <summary>
        /// Linear scan in insertion order, so if ids repeat, the earliest added component is
        /// returned.
        /// </summary>
        public CToolComponent Find(uint Id)
        {
            foreach (CToolComponent tc in m_tcList)
            {
                if (tc.GetId() == Id)
                    return tc;
            }

            return null;
        }

        public ReturnCodeType DeleteComponents()
        {
            m_tcList.Clear();

            return ReturnCodeType.rtSUCCESS;
        }

        public ReturnCodeType AddComponent(uint Id, double Length, string Upper, string Lower, string Rack, int Port, string Name, double Diameter)
        {
            // Ids are not checked, so adding the same id twice keeps both entries in the list.
            m_tcList.Add(new CToolComponent(Id, Length, Upper, Lower, Rack, Port, Name, Diameter));

            return ReturnCodeType.rtSUCCESS;
        }

        public CToolComponent GetIndex(int nIndex)
        {
            if (nIndex >= 0 && nIndex < m_tcList.Count)
            {
                return m_tcList[nIndex];
            }

            return null;
        }
    }
}
