using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;


namespace EVRALIX {
  //<summary> General EVRALIX UserControl class </summary>
  public class EvralixControl : UserControl {

    protected object m_source;
    protected object m_object;
    protected Label m_label;
    protected Button m_button;
    
    protected int m_mode; //1=move,2=resize
    protected int m_delta;
    protected int m_vert_dist;
    protected int m_horz_dist;
    protected bool m_top_anchor;
    protected bool m_left_anchor;
    protected Point m_last;
    protected ContextMenu m_menu;
    public object Source { get { return m_source; } set { m_source = value; } }
    public object Data { get { return m_object; } set { m_object = value; } }
    public Label Caption { get { return m_label; } set { m_label = value; } }
    public Button Button { get { return m_button; } set { m_button = value; } }
    public int ChangeMode { get { return m_mode; } set { m_mode = value; } }

    public virtual new event EventHandler Update;
    public virtual new event EventHandler<KeyEventArgs> KeyDown;
    public event EventHandler<DataGridViewCellEventArgs> ValueChanged;

    protected bool m_resizable;
    protected int m_sourceid;
    protected int m_sourcetype;
    public int SourceID { get { return m_sourceid; } } //source identifier
    public int SourceType { get { return m_sourcetype; } }
    public bool Resizable { get { return m_resizable; } set { m_resizable = value; } }

    
    //<summary> create a new EvralixControl object </summary>
    public EvralixControl() {
      InitializeComponent();
      m_delta = 5;
      m_vert_dist = 10;
      m_horz_dist = 10;
      m_resizable = true;
      SetStyle(ControlStyles.OptimizedDoubleBuffer,true);
      SetStyle(ControlStyles.AllPaintingInWmPaint,true);
    }

    //<summary> event that triggers other components to update </summary>
    public virtual void OnUpdate(object sender,EventArgs e) {
      if(Update!=null) {
        Update(sender,e);
        // Repaints only when someone handled the update.
        Invalidate();
      }
    }

    //<summary> event that triggers other components to update (KeyDown) </summary>
    public virtual void OnKeyDown(object sender,KeyEventArgs e) {
      if(KeyDown!=null) {
        KeyDown(sender,e);
      }
    }

    //<summary> when value changed in DataGridView </summary>
    public virtual void OnValueChanged(object sender,DataGridViewCellEventArgs e) {
      // Negative indexes come from header cells and are not passed on.
      if(e.RowIndex<0||e.ColumnIndex<0) {
        return;
      }
      if(ValueChanged!=null) {
        ValueChanged(sender,e);
      }
    }

    //<summary> triggers when the mouse moves </summary>
    protected override void OnMouseMove(MouseEventArgs e) {
      // The last m_delta pixels on the right and bottom edges resize; the top and left strips show
      // the move cursor.
      if((e.Y>=Height-m_delta||e.X>=Width-m_delta)&&m_resizable) {
        Cursor=e.Y>=(Height-m_delta)?Cursors.SizeNS:Cursors.SizeWE;
        if(Utilities.IsClose(e.Y,Height,m_delta)&&Utilities.IsClose(e.X,Width,m_delta)) {
          Cursor=Cursors.SizeNWSE;
        }
      } else if(e.Y>m_delta&&e.X>m_delta) {
        Cursor=Cursors.Default;
      } else {
        Cursor=Cursors.SizeAll;
      }
      base.OnMouseMove(e);
    }

    //<summary> add control to a parent (auto-set anchor if anchor=true) </summary>
    public void AddToParent(Control parent,bool anchor=true) {
      parent.Controls.Add(this);
      Parent=parent;
      if(anchor) {
        AdjustAnchor();
      }
      Visible=true;
    }

    //<summary> locate the control position with parent anchor </summary>
    public void LocateAnchor() {
      int dt,dl,dr,db;
      if(Parent==null) {
        dt=Top;
        dl=Left;
        dr=Right;
        db=Bottom;
      } else {
        Rectangle rc=Parent.ClientRectangle;
        dt=Top-rc.Top;
        dl=Left-rc.Left;
        dr=rc.Right-Right;
        db=rc.Bottom-Bottom;
      }
      // Each axis anchors to the nearer parent edge and stores that gap. For a client area 800
      // wide, Left=100 and Right=300 give dl=100, dr=500, so it is left-anchored at 100 and keeps
      // that gap when the window widens.
      m_top_anchor=Math.Abs(dt)<Math.Abs(db);
      m_left_anchor=Math.Abs(dl)<Math.Abs(dr); 
      m_vert_dist=m_top_anchor?dt:db;
      m_horz_dist=m_left_anchor?dl:dr;
    }
    
    //<summary> adjust the current location from anchor </summary>
    public void AdjustAnchor() {
      Rectangle rc=Parent.ClientRectangle;
      // An empty client area (for example a minimized window) is skipped so the stored gaps are
      // not applied to a zero-sized rectangle.
      if(rc.Height<1||rc.Width<1) {
        return;
      }
      // Until LocateAnchor has run, both flags are false, so the control is placed 10 pixels from
      // the bottom and right edges.
      Top=m_top_anchor?(rc.Top+m_vert_dist):(rc.Bottom-Height-m_vert_dist);
      Left=m_left_anchor?(rc.Left+m_horz_dist):(rc.Right-Width-m_horz_dist);
    }

    //<summary> adjust the control to fit within parent </summary>
    public void AdjustLocation(Control parent) {
      Rectangle rc=parent.ClientRectangle;
      if(rc.Height<1||rc.Width<1) {
        return;
      }
      if(Left<rc.Left) {
        Left=rc.Left+4;
      }
      if(Top<rc.Top) {
        Top=rc.Top+4;
      }
      // The right and bottom checks come last, so a control larger than the parent ends up aligned
      // to the right or bottom edge with a 4-pixel margin.
      if(Right>rc.Right) {
        Left=rc.Right-Width-4;
      }
      if(Bottom>rc.Bottom) {
        Top=rc.Bottom-Height-4;
      }
    }
    
    //<summary> clears the update and key handlers </summary>
    public virtual void ClearHandler() {
      Update=null;
      KeyDown=null;
    }

    //<summary> event triggered when selected </summary>
    public virtual void StartChange(object sender,MouseEventArgs e) {
      m_last=e.Location;
      if(e.Button==MouseButtons.Left) {
        //determine if resizing or moving
        if((e.Y>=Height-m_delta||e.X>=Width-m_delta)&&m_resizable) {
          m_mode=2;
        } else {
          m_mode=1;
          Cursor=Cursors.SizeAll;
        }
      }
    }
    
    //<summary> event triggered when selection changes </summary>
    public virtual void DoingChange(object sender,MouseEventArgs e) {
      if(m_mode==1) {
        //update the location
        int nx=Left+(e.X-m_last.X);
        int ny=Top+(e.Y-m_last.Y);
        // A move is applied only if the control would still overlap the parent's bounds, so it
        // cannot be dragged fully out of reach.
        if((nx+Width>0)&&(ny+Height>0)&&(nx<Parent.Width)&&(ny<Parent.Height)) {
          Left=nx;
          Top=ny;
        }
      } else if(m_mode==2) {
        //update the size
        Width+=e.X-m_last.X;
        Height+=e.Y-m_last.Y;
        // Only resizing resets the last point: a move shifts the control under the cursor, so the
        // mouse offset inside it stays fixed and the delta is measured from the press point.
        m_last=e.Location;
      }
    }

    //<summary> event triggered when selection ends </summary>
    public virtual void EndChange(object sender,MouseEventArgs e) {
      Cursor=Cursors.Default;
      m_mode=0;
      // Records the final position as anchor gaps, so later parent resizes keep it in place.
      LocateAnchor();
      Invalidate();
    }

    //<summary> initialize component </summary>
    private void InitializeComponent() {
      SuspendLayout();
      // 
      // EvralixControl
      // 
      Name="EvralixControl";
      Size=new Size(150,100);
      ResumeLayout(false);
    }

    #region write out 

    //<summary> write control parameters to ini file </summary>
    public virtual void WriteIniFile(StreamWriter fo,string Prefix) {
    }

    //<summary> write control parameters to ini file </summary>
    public virtual void WriteIniFile(IniFile fi,string Section,string Prefix) {
    }     

    //<summary> read control parameters from ini file </summary>
    public virtual void ReadIniFile(IniFile fi,string Section,string Prefix) {
    }     
    
    #endregion
  }
}
