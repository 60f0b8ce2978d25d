/*
 * Holds the visual flags of one drawn item and raises StateChanged whenever a flag really changes
 * value. Every setter returns early when given the value it already holds, so repeated assignments
 * raise nothing. IsTarget and IsInactive exclude each other: setting either to true clears the
 * other's field directly. A new instance starts with only IsStandard set.
 */
using System;

namespace Lanvemex.Components.UI.TelrozoViews.Common.DrawingVisuals
{
  internal class DrawingVisualState
  {
    private bool isMouseOver;

    private bool isRelated;

    private bool isSelected;

    private bool isStandard;

    private bool isTarget;

    private bool isInactive;

    private bool isDrawingEcho;

    public event EventHandler StateChanged;

    #region Constructors

    public DrawingVisualState()
    {
      this.isStandard = true;
    }

    #endregion

    #region Properties

    public bool IsDrawingEcho
    {
      get { return this.isDrawingEcho; }
      set
      {
        if (this.isDrawingEcho == value) { return; }
        this.isDrawingEcho = value;
        this.OnStateChanged();
      }
    }

    public bool IsMouseOver
    {
      get { return this.isMouseOver; }
      set
      {
        if (this.isMouseOver == value) { return; }
        this.isMouseOver = value;
        this.OnStateChanged();
      }
    }

    public bool IsRelated
    {
      get { return this.isRelated; }
      set
      {
        if (this.isRelated == value) { return; }
        this.isRelated = value;
        this.OnStateChanged();
      }
    }

    public bool IsSelected
    {
      get { return this.isSelected; }
      set
      {
        if (this.isSelected == value) { return; }
        this.isSelected = value;
        this.OnStateChanged();
      }
    }

    public bool IsStandard
    {
      get { return this.isStandard; }
      set
      {
        if (this.isStandard == value) { return; }
        this.isStandard = value;
        this.OnStateChanged();
      }
    }

    public bool IsTarget
    {
      get { return this.isTarget; }
      set
      {
        if (this.isTarget == value) { return; }
        this.isTarget = value;
        if (value == true)
        {
          // Writes the field, not the property, so clearing the inactive flag raises no event of
          // its own; the single event below covers both changes.
          this.isInactive = false;
        }
        else
        {
          // Goes through the property, so if the mouse-over flag was set, StateChanged fires once
          // for it and then again below for the target change.
          this.IsMouseOver = false;
        }

        this.OnStateChanged();
      }
    }

    public bool IsInactive
    {
      get { return this.isInactive; }
      set
      {
        if (this.isInactive == value) { return; }
        this.isInactive = value;
        if (value == true)
        {
          // Field write, so turning inactive on clears the target flag with one event only.
          this.isTarget = false;
        }

        this.OnStateChanged();
      }
    }

    #endregion

    #region Event Methods

    protected virtual void OnStateChanged()
    {
      StateChanged?.Invoke(this, EventArgs.Empty);
    }

    #endregion
  }
}
