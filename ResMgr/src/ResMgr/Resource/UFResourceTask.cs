/*
 * Pairs a resource object with the UFResRootScript handling it.
 */
using UnityEngine;

namespace ResMgr.Resource
{
    public class UFResourceTask
    {
        protected UFResourceObject m_resObj;
        protected UFResRootScript m_script;
        public UFResourceTask(UFResourceObject resObj,UFResRootScript script)
        {
            this.m_resObj = resObj;
            this.m_script = script;
        }

        public UFResourceObject ResObj
        {
            get { return m_resObj; }
        }

        /// <summary>
        /// Drops both references; ResObj returns null afterwards.
        /// </summary>
        public void Clear()
        {
            m_resObj = null;
            m_script = null;
        }
    }

}
