/*
 * Records the list of edit steps for one field set configuration, together with the current step
 * index, the field set ID and the field set type. Callers read and write these values directly.
 * Steps returns the list itself, so callers add and remove steps on it, and nothing here keeps
 * CurrentStep within the list's range.
 */
using System.Collections.Generic;

namespace RALTAVEL
{
    /// <summary>
    /// 编辑步骤信息
    /// </summary>
    public class EditOperationsInfo
    {
        private List<EditStep> m_steps = new List<EditStep>();

        //当前编辑步骤
        private int m_nCurrentStep;
        /// <summary>
        /// 当前编辑步骤
        /// </summary>
        public int CurrentStep
        {
            get { return m_nCurrentStep; }
            set { m_nCurrentStep = value; }
        }

        /// <summary>
        /// 编辑的场配置方案的ID
        /// </summary>
        private int m_nFieldSetId;
        /// <summary>
        /// 编辑的场配置方案的ID
        /// </summary>
        public int FieldSetId
        {
            get { return m_nFieldSetId; }
            set { m_nFieldSetId = value; }
        }

        /// <summary>
        /// 编辑的场配置类型
        /// </summary>
        private int m_nFieldSetType;
        /// <summary>
        /// 编辑的场配置类型
        /// </summary>
        public int FieldSetType
        {
            get { return m_nFieldSetType; }
            set { m_nFieldSetType = value; }
        }

        /// <summary>
        /// 操作种类列表
        /// </summary>
        public List<EditStep> Steps
        {
            get { return m_steps; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public EditOperationsInfo()
        {
            // -1 in all three fields marks no current step and no field set chosen yet.
            this.m_nCurrentStep = -1;
            this.m_nFieldSetId = -1;
            this.m_nFieldSetType = -1;
        }
    }
}
