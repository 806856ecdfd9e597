/*
 * Edits a question stem in a RichTextBox that fills the control, with an optional bottom panel
 * that lists operation steps as ucStep rows. BindDescript loads a QuestionEntity's stem and steps,
 * and Content and Rtf read the edited stem back. Text changes and step removals are raised again
 * as this control's own OnTextChanged and OnStepRemoved events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorririx.NetExam.BLL;
using Lorririx.NetExam.BLL.QuestionStore;

namespace Lorririx.API.Controls
{
    /// <summary>
    /// 题干编辑控件：RTF 题干，操作题时下方列出步骤
    /// </summary>
    public class ucEditor : UserControl
    {
        public delegate void OnTextChangedHandle(object sender, EventArgs e);
        /// <summary>
        /// 题干文字变化
        /// </summary>
        public new event OnTextChangedHandle OnTextChanged;
        public delegate void OnStepRemoveHandler(int idx);
        /// <summary>
        /// 删除步骤，参数为步骤序号（从0起）
        /// </summary>
        public event OnStepRemoveHandler OnStepRemoved;

        private readonly RichTextBox rtxtContent;
        private readonly Panel pnlStep;

        public ucEditor()
        {
            rtxtContent = new RichTextBox();
            rtxtContent.Dock = DockStyle.Fill;
            // The event is forwarded with the editor as sender, not the inner box.
            rtxtContent.TextChanged += delegate(object sender, EventArgs e)
            {
                if (OnTextChanged != null)
                    OnTextChanged(this, e);
            };
            pnlStep = new Panel();
            pnlStep.Dock = DockStyle.Bottom;
            pnlStep.Height = 120;
            pnlStep.AutoScroll = true;
            pnlStep.Visible = false;
            // The Fill box is added before the Bottom panel, so docking lays out the panel first
            // and the box takes only the space left above it.
            Controls.Add(rtxtContent);
            Controls.Add(pnlStep);
        }

        /// <summary>
        /// 题干纯文本
        /// </summary>
        public override string Text
        {
            get { return rtxtContent.Text; }
            set { rtxtContent.Text = value; }
        }

        /// <summary>
        /// 题干纯文本，存为题目描述
        /// </summary>
        public string Content
        {
            get { return rtxtContent.Text; }
        }

        /// <summary>
        /// 题干RTF，存为题目内容
        /// </summary>
        public string Rtf
        {
            get { return rtxtContent.Rtf; }
        }

        /// <summary>
        /// 清空题干与步骤
        /// </summary>
        public void Clear()
        {
            rtxtContent.Clear();
            pnlStep.Controls.Clear();
        }

        /// <summary>
        /// 清空并隐藏步骤列表（换题型时）
        /// </summary>
        public void Reset()
        {
            Clear();
            SetStepControlShow(false);
        }

        /// <summary>
        /// 显示或隐藏步骤列表
        /// </summary>
        public void SetStepControlShow(bool show)
        {
            pnlStep.Visible = show;
        }

        /// <summary>
        /// 显示题目的题干（RTF 内容优先）及其步骤
        /// </summary>
        public void BindDescript(QuestionEntity entity)
        {
            // Content is used only when it begins like RTF. Otherwise, including when it is null,
            // the plain description is shown.
            if (entity.questionContent != null && entity.questionContent.StartsWith(@"{\rtf"))
                rtxtContent.Rtf = entity.questionContent;
            else
                rtxtContent.Text = entity.questionDescript;
            BindStepControl(entity.OprateStepCollection);
        }

        /// <summary>
        /// 重新列出全部步骤
        /// </summary>
        public void BindStepControl(List<OprateStepEntity> lstStep)
        {
            pnlStep.Controls.Clear();
            for (int i = 0; i < lstStep.Count; i++)
                AddStepControl(i + 1, lstStep[i]);
        }

        /// <summary>
        /// 列出一个步骤，idx 为从1起的序号
        /// </summary>
        public void AddStepControl(int idx, OprateStepEntity step)
        {
            ucStep uc = new ucStep();
            // ucStep receives the 0-based index, which comes back through OnRemoved and then
            // OnStepRemoved, while the label shown is 1-based. For example, step idx 2 worth 5
            // points reads "(2)、…（5分）", and removing it reports 1.
            uc.BindStep(idx - 1, step.OprateStepID, string.Format("({0})、{1}（{2}分）", idx, step.StepDescript, step.HasScore));
            uc.Dock = DockStyle.Top;
            uc.OnRemoved += delegate(int i)
            {
                if (OnStepRemoved != null)
                    OnStepRemoved(i);
            };
            pnlStep.Controls.Add(uc);
            // Among Top-docked controls the frontmost is docked last, so bringing each new row to
            // the front places it below the rows already listed and keeps the steps in order.
            uc.BringToFront();
        }
    }
}
