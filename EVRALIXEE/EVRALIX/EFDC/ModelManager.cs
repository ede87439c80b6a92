/*
 * Keeps an ordered list of loaded models (held as objects, mostly Model instances), tracks which
 * one is active, and maintains a shared time axis and a combined grid extent across them. Every
 * path that adds or replaces a Model runs CheckModel, which attaches the manager, widens the X/Y
 * bounds and feeds the model's result times into the shared TimeArray, either merging them or
 * replacing what is there. Removal picks a new active model and rebuilds the whole time axis from
 * the remaining models. Most list operations end with RefreshData, which raises OnChanged for
 * listeners. SetActiveModel points the time axis and working folder at one model.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    public class ModelManager : IEnumerable<object>
    {
        protected UnitSystem m_unit;
        protected List<object> m_models;
        /// <summary>
        /// Active item; Add, AddRange and Insert set it to the item they just added, and several
        /// methods cast it to Model.
        /// </summary>
        protected object m_active;
        protected TimeArray m_times;
        /// <summary>
        /// Combined grid extent; NaN until the first model with cells is checked, and not reduced
        /// by Remove, RemoveAt or Clear.
        /// </summary>
        protected double m_xmin, m_xmax, m_ymin, m_ymax;

        // Properties
        public object ActiveModel { get { return m_active; } }
        public int TimeIndex { get { return m_times.Index; } }
        public TimeArray TimeArray { get { return m_times; } }
        public int Count { get { return m_models.Count; } }
        public double Xmin { get { return m_xmin; } }
        public double Xmax { get { return m_xmax; } }
        public double Ymin { get { return m_ymin; } }
        public double Ymax { get { return m_ymax; } }
        public UnitSystem UnitSystem { get { return m_unit; } }
        public object this[int index] {
            get {
                // An out-of-range index returns null instead of throwing.
                if (index < 0 || index >= m_models.Count) return null;
                return m_models[index];
            }
            set {
                if (index >= 0 && index < m_models.Count) {
                    m_models[index] = value;
                    // Only a Model replacement is checked, and no OnChanged is raised here.
                    if (value is Model) CheckModel((Model)value);
                }
            }
        }
        public event EventHandler<EventArgs> OnAddModel;
        public event EventHandler<EventArgs> OnChanged;

        // ******************* 构造函数 **************************
        public ModelManager()
        {
            m_models = new List<object>();
            m_xmin = double.NaN;
            m_xmax = double.NaN;
            m_ymin = double.NaN;
            m_ymax = double.NaN;

            // The TimeArray starts with this manager as parent; its ReScanTimes event makes every
            // model recheck output and rebuilds the axis.
            m_times = new TimeArray(this, null, DateTime.MinValue);
            m_times.ReScanTimes += new EventHandler(Models_ReScanTimes);
        }

        public void ChangeUnitSystem(UnitSystem unit_system)
        {
            // Reference equality skips a repeated conversion; every item is cast to Model.
            if (m_unit == unit_system) return;
            m_unit = unit_system;
            foreach (object obj in m_models) ((Model)obj).ChangeUnitSystem(unit_system);
        }
        public void SetActiveModel(Model model, object control)
        {
            m_active = model;
            m_times.Parent = model;
            m_times.Control = control;
            m_times.BaseDate = model.Timing.DateBase;
            // Tolerance becomes half of TREF/3600, e.g. TREF 300 gives 300/3600/2 ≈ 0.0417;
            // precision is raised to 6 only when below 5.
            if (model.Timing.TREF < 360)
            {
                this.TimeArray.Tolerance = model.Timing.TREF / 3600.0 / 2.0;
                if (m_times.Precision < 5) m_times.Precision = 6;
                m_times.Format = StringConstants.FormatDateTime;
            }
            // The working folder becomes WorkPath plus "data", skipped when WorkPath is null.
            FolderSettings.ModelFolder = model.WorkPath;
            if (FolderSettings.ModelFolder != null)
                FolderSettings.SetWorkingFolder(Path.Combine(FolderSettings.ModelFolder, @"data"));

            this.UpdateTimes((Model)m_active);
            // With no result times, the axis falls back to a single entry at DateBegin.
            if (m_times.Times == null) {
                DateTime[] times = new DateTime[] { model.Timing.DateBegin };
                m_times.SetTimes(times);
            }
        }
        public Model FindModel(string path)
        {
            Model  model = null;
            // Both sides get "input" appended and are compared case-insensitively; models without
            // WorkPath are skipped, the first match wins, and null is returned when none match.
            string newpath = Path.Combine(path, "input");
            foreach (Model m in m_models) {
                if (m.WorkPath == null) continue;
                string folder = Path.Combine(m.WorkPath, "input");
                if (string.Equals(newpath, folder, StringComparison.OrdinalIgnoreCase)) {
                    model = m;
                    break;
                }
            }
            return model;
        }

        #region List作业

        //模型列表
        public List<object> Models {
            get { return m_models; }
            set 
            {
                // A new list is checked item by item but raises no OnChanged; the first item
                // becomes active only when nothing was active.
                m_models = value;
                if (m_models != null) {
                    foreach (object obj in m_models) { if (obj is Model) CheckModel((Model)obj); }
                    if (m_active == null && m_models.Count > 0) m_active = m_models[0]; 
                }
            }
        }
        /// <summary>
        /// Clears models, active item and times, but not the X/Y bounds.
        /// </summary>
        public void Clear()                        { m_models.Clear(); m_active = null; m_times.Reset(); RefreshData(); }
        public void Add(object model)              { m_models.Add(model); if (model is Model) CheckModel((Model)model); m_active = model; RefreshData(); }
        /// <summary>
        /// After AddRange the last element is the active one.
        /// </summary>
        public void AddRange(object[] models)      { m_models.AddRange(models); foreach (object obj in models) { if (obj is Model) CheckModel((Model)obj); m_active = obj; } RefreshData(); }
        public void Insert(int index, object model){ m_models.Insert(index, model); if (model is Model) CheckModel((Model)model); m_active = model; RefreshData(); }
        public void Remove(object model)
        {
            // Example: with A,B,C, removing B (index 1) makes C active; removing C (index 2)
            // clamps to index 1 and makes B active; an absent item gives index -1, clamped to 0.
            int index = m_models.IndexOf(model);
            m_models.Remove(model);
            if (m_models.Count == 0) m_active = null;
            else {
                if (index < 0) index = 0;
                if (index >= m_models.Count) index = m_models.Count - 1;
                m_active = m_models[index];
                m_times.BaseDate = ((Model)m_active).Timing.DateBase;
            }
            this.UpdateAllTimes();
            RefreshData();
        }
        public void RemoveAt(int index)
        {
            if (index >= 0 && index < m_models.Count)
            {
                m_models.RemoveAt(index);
                if (m_models.Count == 0) m_active = null;
                else {
                    // Clamping selects the new last item when the removed one was last.
                    if (index >= m_models.Count) index = m_models.Count - 1;
                    m_active = m_models[index];
                    m_times.BaseDate = ((Model)m_active).Timing.DateBase;
                }
                this.UpdateAllTimes();
                RefreshData();
            }
        }
        public void Move(int oldix, int newix)
        {
            // Out-of-range indexes or an unchanged position do nothing.
            if (oldix < 0 || oldix >= m_models.Count || newix < 0 || newix >= m_models.Count || newix == oldix) return;
            object model = m_models[oldix];
            m_models.RemoveAt(oldix);
            // When moving down, removal has already shifted later items up by one, so inserting
            // at newix leaves the item at the requested position.
            if (newix < oldix) m_models.Insert(newix, model);
            else if (newix < m_models.Count) m_models.Insert(newix, model);
            else m_models.Add(model);
            // Move changes neither the active item nor the time axis.
            RefreshData();
        }
        //*************** Event作业 *****************************
        public void CheckModel(Model model)
        {
            // Bounds only take grids with cells; e.g. m_xmin 10 and a grid Xmin of 5 gives m_xmin
            // 5.
            model.Manager = this;
            if (model.Grid.Cells.Count > 0) {
                if (m_xmin > model.Grid.Xmin || double.IsNaN(m_xmin)) m_xmin = model.Grid.Xmin;
                if (m_xmax < model.Grid.Xmax || double.IsNaN(m_xmax)) m_xmax = model.Grid.Xmax;
                if (m_ymin > model.Grid.Ymin || double.IsNaN(m_ymin)) m_ymin = model.Grid.Ymin;
                if (m_ymax < model.Grid.Ymax || double.IsNaN(m_ymax)) m_ymax = model.Grid.Ymax;
            }
            this.UpdateTimes(model);
        }
        public void AddModel(object sender, EventArgs e) { if (OnAddModel != null) OnAddModel(sender, e); }
        /// <summary>
        /// OnChanged is raised with null event args.
        /// </summary>
        public void RefreshData() { if (OnChanged != null) OnChanged(this, null); }
        public void Models_ReScanTimes(object sender, EventArgs e)
        {
            // UpdateAllTimes runs once per Model, after each CheckOutput.
            foreach (object m in m_models) {
                if(m is Model) {
                    ((Model)m).CheckOutput(null);
                    UpdateAllTimes();
                }
            }
        }

        //*********************** 时间列表 *********************
        public void UpdateTimes(Model model)
        {
            if (model == null) return;
            double[] times = model.Results.Times;
            if (times == null) { //如果模型没有结果时间组，那么利用模拟时间重新构建
                // Null times are still passed with the base date so the TimeArray is updated for
                // this model.
                m_times.SetTimes(times, model.Timing.DateBase); //模型即使没有结果，也需要时间，以便tracer之类的功能使用；
                return;
            }
            // A model that fails the merge test replaces the existing axis instead of extending
            // it.
            if (this.IsMergeTime(model)) m_times.MergeTimes(times, model.Timing.DateBase);
            else m_times.SetTimes(times, model.Timing.DateBase);
        }
        public bool IsMergeTime(Model model) //条件比较严格，要求至少有时间重合且区域是有重合的模型则合并
        {
            // Merging needs more than one model, an existing axis, overlapping time and grid
            // overlap with every other model.
            if (m_models.Count <= 1 || m_times == null) return false;
            if (m_times.Times == null) return false;
            // TBEGIN and TEND are added to DateBase as days.
            DateTime datebegin = model.Timing.DateBase.AddDays(model.Timing.TBEGIN);
            DateTime dateend = model.Timing.DateBase.AddDays(model.Timing.TEND);
            int counts = m_times.Times.Length;
            // No overlap when the axis ends before the model begins or starts at or after its end.
            if (m_times.Times[counts - 1] < datebegin || m_times.Times[0] >= dateend) return false;

            for (int i = 0; i < m_models.Count; i++)
            {
                Model mthis = (Model)m_models[i];
                if (mthis == model) continue;
                // A single other model whose GridRect misses this one blocks the merge.
                if (RectangleF.Intersect(mthis.Grid.GridRect, model.Grid.GridRect).IsEmpty) return false;
            }
            return true;
        }
        public void UpdateAllTimes()
        {
            // Models are replayed in list order, because each merge decision depends on the times
            // set by the models before it.
            m_times.Reset();
            for (int i = 0; i < m_models.Count; i++) this.UpdateTimes((Model)m_models[i]);
        }

        //获取模型的所有时间
        public double[] GetTimes(Model model = null)
        {
            // Returns null when no model is active; times are taken relative to the given model's
            // base date.
            if (m_active == null) return null;
            if (m_times == null) return null;
            if (model == null) model = (Model)m_active;
            return m_times.GetTimes(model.Timing.DateBase);
        }
        //获取某一时间的具体数值
        public double GetTime(int index = -1, Model model = null)
        {
            // Defaults to the active model; the index, -1 by default, is passed on with that
            // model's base date.
            if(model == null) model = (Model)m_active;
            return m_times.GetTime(model.Timing.DateBase, index);
        }
        //完整的显示当前的日期信息，常用于输出；
        public string TimeString(string prefix = "", string suffix = "")
        {
            // Without a TimeArray only prefix and suffix are returned.
            return prefix + (m_times == null ? "" : m_times.ToString()) + suffix;
        }

        //IEnumerable<object>的必须接口
        public IEnumerator<object> GetEnumerator() { return m_models.GetEnumerator(); }

        /// <summary>
        /// The non-generic enumerator delegates to the generic one over the model list.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
