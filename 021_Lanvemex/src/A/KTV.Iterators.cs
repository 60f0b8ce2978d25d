/*
 * Provides helper objects for grading-point logic. There are small predicate holders that capture
 * one or two grading points for LINQ queries, and two lazy sequences of candidate grading points
 * drawn from the start point's fabric piece. KRV walks every grading point of that piece and
 * yields those that survive a chain of exclusion checks on fixed state, existing dependencies,
 * shape-line parents and orientation. URV does the same walk with lighter filtering. Both
 * sequences keep one state field: GetEnumerator reuses the object on its creating thread when the
 * state is -2, MoveNext starts from 0 or resumes from 1, and running out of points disposes the
 * inner enumerator.
 */
using Lanvemex.Components.Business;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;

namespace A
{
    internal sealed partial class KTV : IGradingPointBusiness
    {
        /// <summary>
        /// Holds a cached predicate so that J can test a shape element's children without building
        /// a new delegate on every call.
        /// </summary>
        private sealed class BRV
        {
            public ITableItemGradingPointViewModel tableItemGradingPointViewModel;

            /// <summary>
            /// Delegate created lazily by J and reused by every later call on the same instance.
            /// </summary>
            public Func<ITableItemShapeLineViewModel, bool> eno;

            internal bool J(IShapeElementViewModel shapeElement)
            {
                ReadOnlyObservableCollection<ITableItemShapeLineViewModel> childrenItems = shapeElement.ChildrenItems;
                Func<ITableItemShapeLineViewModel, bool> predicate = this.eno;
                if (predicate == null)
                {
                    // The delegate is built from this instance's J and stored back into eno, so
                    // only the first call allocates.
                    predicate = this.eno = new Func<ITableItemShapeLineViewModel, bool>(this.J);
                }
                return childrenItems.Any(predicate);
            }
        }

        /// <summary>
        /// Captures one possible end point, so that URV can pass IsDirectionDependencyOn straight
        /// to Any over the start point's dependencies.
        /// </summary>
        private sealed class EndPointFilter
        {
            public ITableItemGradingPointViewModel possibleEndPoint;

            internal bool IsDirectionDependencyOn(IGradingPointDependencyViewModel dependency)
            {
                // True only for a Direction-kind dependency whose dependent point is the captured
                // candidate; the comparison is by reference on the interface, not by key.
                return dependency.GradingPointDependendyKind == GradingPointDependendyKind.Direction && dependency.DependentGradingPoint == this.possibleEndPoint;
            }
        }

        /// <summary>
        /// Captures a mirror point and a source point so that the three predicates below can be
        /// handed to LINQ without extra parameters.
        /// </summary>
        private sealed class ORV
        {
            public ITableItemGradingPointViewModel mirrorGp;

            public ITableItemGradingPointViewModel sourceGp;

            public Func<IGradingPointDependencyViewModel, bool> enm;

            public Func<IGradingPointDependencyViewModel, bool> enn;

            internal bool J(IGradingPointDependencyViewModel a)
            {
                // Matches Direction dependencies whose dependent point is mirrorGp.
                return a.GradingPointDependendyKind == GradingPointDependendyKind.Direction && a.DependentGradingPoint == this.mirrorGp;
            }

            internal bool WH(IGradingPointDependencyViewModel a)
            {
                // Matches a dependency of any kind that joins the two captured points, in either
                // order.
                return (a.GradingPoint1 == this.mirrorGp && a.GradingPoint2 == this.sourceGp) || (a.GradingPoint1 == this.sourceGp && a.GradingPoint2 == this.mirrorGp);
            }

            internal bool HH(IGradingPointDependencyViewModel a)
            {
                // Matches a dependency of any kind whose dependent point is sourceGp.
                return a.DependentGradingPoint == this.sourceGp;
            }
        }

        private sealed partial class KRV : IEnumerable<ITableItemGradingPointViewModel>, IEnumerable, IEnumerator<ITableItemGradingPointViewModel>, IDisposable, IEnumerator
        {
            /// <summary>
            /// Advances to the next grading point that emr may accept as a partner in the
            /// orientation chosen by emo. Each candidate is run through every exclusion check in
            /// order, and the first one left possible is yielded.
            /// </summary>
            bool IEnumerator.MoveNext()
            {
                try
                {
                    KTV owner = this.emq;
                    // State 0 means first call, 1 means resuming after a yield, and -3 means the
                    // inner enumerator is live; any other value means the sequence is over.
                    switch (this.eml)
                    {
                        case 0:
                            this.eml = -1;
                            // Example: emo true gives emu Horizontal, and emo false gives
                            // Vertical. Later checks compare dependency orientations against emu.
                            this.emu = this.emo ? GradingPointDependencyOrientation.Horizontal : GradingPointDependencyOrientation.Vertical;
                            this.emv = owner.GetFixedDirectionType(this.emr);
                            // The ref positions of emr and HH are resolved once, for the size
                            // selected at this moment, and reused for every candidate.
                            this.emw = this.emr.ShapeDataViewModel.GradingDataViewModel.SelectedShapeSize;
                            this.emx = this.emr.GetRefPositionInfoForShapeSize(this.emw);
                            this.emy = this.HH.GetRefPositionInfoForShapeSize(this.emw);
                            this.emz = owner.acuw(this.emr, this.emo);
                            this.ena = this.emr.TableItemFabricPieceViewModel.GradingPoints.GetEnumerator();
                            // Setting -3 before the loop marks the inner enumerator as owned and
                            // in need of disposal.
                            this.eml = -3;
                            break;
                        case 1:
                            this.eml = -3;
                            break;
                        // Once the state is -1, further MoveNext calls keep returning false.
                        default:
                            return false;
                    }
                    while (this.ena.MoveNext())
                    {
                        ITableItemGradingPointViewModel candidate = this.ena.Current;
                        // Excludes emr itself, HH, every point in the emz list from owner.acuw,
                        // and fixed points.
                        if (candidate == this.emr || candidate == this.HH || this.emz.Contains(candidate) || candidate.IsFixed)
                        {
                            continue;
                        }
                        bool isPossible = true;

                        // This list depends only on emr, so each candidate sees the same set of
                        // dependencies.
                        List<IGradingPointDependencyViewModel> dependencies = this.emr.GradingPointDependenciesViewModels
                            .Where(KTV.bn.ejw ?? (KTV.bn.ejw = new Func<IGradingPointDependencyViewModel, bool>(KTV.bn.ejr.HH)))
                            .ToList();
                        if (dependencies.Any())
                        {
                            // A candidate that is already the dependent of one of these
                            // dependencies is rejected. Example: with emo false (emu Vertical), a
                            // Vertical emr direction and a Horizontal candidate direction also
                            // reject it.
                            foreach (IGradingPointDependencyViewModel dependency in dependencies)
                            {
                                if (dependency.DependentGradingPoint == candidate)
                                {
                                    isPossible = false;
                                    break;
                                }
                                FixedDirectionType candidateDirection = owner.GetFixedDirectionType(candidate);
                                if (this.emu == GradingPointDependencyOrientation.Horizontal)
                                {
                                    if (this.emv == FixedDirectionType.Horizontal && candidateDirection == FixedDirectionType.Vertical)
                                    {
                                        isPossible = false;
                                        break;
                                    }
                                }
                                else if (this.emv == FixedDirectionType.Vertical && candidateDirection == FixedDirectionType.Horizontal)
                                {
                                    isPossible = false;
                                    break;
                                }
                            }
                        }

                        List<IGradingPointDependencyViewModel> linkedDependencies = this.emr.GradingPointDependenciesViewModels
                            .Where(KTV.bn.ejx ?? (KTV.bn.ejx = new Func<IGradingPointDependencyViewModel, bool>(KTV.bn.ejr.CH)))
                            .ToList();
                        // A candidate that is either end of one of these dependencies is rejected.
                        if (linkedDependencies.Any())
                        {
                            foreach (IGradingPointDependencyViewModel dependency in linkedDependencies)
                            {
                                if (dependency.GradingPoint1 == candidate || dependency.GradingPoint2 == candidate)
                                {
                                    isPossible = false;
                                    break;
                                }
                            }
                        }

                        List<IGradingPointDependencyViewModel> referencedDependencies = this.emr.GradingPointDependenciesViewModels
                            .Where(KTV.bn.ejy ?? (KTV.bn.ejy = new Func<IGradingPointDependencyViewModel, bool>(KTV.bn.ejr.PH)))
                            .ToList();
                        if (referencedDependencies.Any())
                        {
                            foreach (IGradingPointDependencyViewModel dependency in referencedDependencies)
                            {
                                if (dependency.ReferencedGradingPoint != candidate)
                                {
                                    continue;
                                }
                                GradingPointDependencyOrientation orientation = dependency.DependencyOrientation;
                                // Only dependencies that reference the candidate count. With emo
                                // false, a Vertical or Both orientation rejects it; with emo true,
                                // a Horizontal or Both orientation rejects it.
                                if (!this.emo)
                                {
                                    if (orientation == GradingPointDependencyOrientation.Vertical || dependency.DependencyOrientation == GradingPointDependencyOrientation.Both)
                                    {
                                        isPossible = false;
                                        break;
                                    }
                                }
                                else if (orientation == GradingPointDependencyOrientation.Horizontal || dependency.DependencyOrientation == GradingPointDependencyOrientation.Both)
                                {
                                    isPossible = false;
                                    break;
                                }
                            }
                        }

                        // For each Direction dependency of emr, looks at the dependencies of its
                        // dependent point and rejects the candidate if any of their dependent keys
                        // equals the key of one of the candidate's own Direction dependencies.
                        foreach (IGradingPointDependencyViewModel startDependency in this.emr.GradingPointDependenciesViewModels)
                        {
                            if (startDependency.GradingPointDependendyKind == GradingPointDependendyKind.Direction)
                            {
                                foreach (IGradingPointDependencyViewModel candidateDependency in candidate.GradingPointDependenciesViewModels)
                                {
                                    if (candidateDependency.GradingPointDependendyKind == GradingPointDependendyKind.Direction && startDependency.DependentGradingPoint != null)
                                    {
                                        foreach (IGradingPointDependencyViewModel nestedDependency in startDependency.DependentGradingPoint.GradingPointDependenciesViewModels)
                                        {
                                            Key16? dependentKey = nestedDependency.KeyDependentGradingPoint;
                                            if (dependentKey.HasValue)
                                            {
                                                Key16? candidateKey = candidateDependency.KeyDependentGradingPoint;
                                                if (candidateKey.HasValue && nestedDependency.KeyDependentGradingPoint.Value.Key == candidateDependency.KeyDependentGradingPoint.Value.Key)
                                                {
                                                    isPossible = false;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    // Because && binds tighter than ||, any candidate mirror
                                    // dependency with emr as GradingPoint2 rejects the candidate.
                                    // With emr as GradingPoint1, only an orientation other than
                                    // emu rejects it.
                                    if (candidateDependency.GradingPointDependendyKind == GradingPointDependendyKind.Mirror)
                                    {
                                        if ((candidateDependency.DependencyOrientation != this.emu && candidateDependency.GradingPoint1 == this.emr) || candidateDependency.GradingPoint2 == this.emr)
                                        {
                                            isPossible = false;
                                            break;
                                        }
                                    }
                                    // The inner break only leaves the innermost loop, so
                                    // isPossible is checked again at each level to stop the outer
                                    // loops too.
                                    if (!isPossible)
                                    {
                                        break;
                                    }
                                }
                            }
                            if (!isPossible)
                            {
                                break;
                            }
                        }

                        if (!isPossible)
                        {
                            continue;
                        }
                        if (candidate == null)
                        {
                            throw new ArgumentNullException("p1");
                        }
                        // The candidate's ref position for the same shape size as emx; a null
                        // result throws instead of being skipped.
                        ITableItemRefPositionInfoBaseViewModel candidateRefInfo = candidate.GetRefPositionInfoForShapeSize(this.emw);
                        if (candidateRefInfo == null)
                        {
                            throw new ArgumentNullException("refInfo");
                        }
                        // Runs only when neither ref position is a fixed point. Both are then cast
                        // to ITableItemShapeLineViewModel, and that cast throws if either is some
                        // other kind.
                        if (!this.emx.IsFixedPoint() && !candidateRefInfo.IsFixedPoint())
                        {
                            IShapeElementViewModel candidateParent = ((ITableItemShapeLineViewModel)candidateRefInfo).Parent;
                            IShapeElementViewModel startParent = ((ITableItemShapeLineViewModel)this.emx).Parent;
                            bool sameParent = candidateParent == startParent;
                            bool isOwnPoint = owner.J(candidate) || owner.J(this.emr);
                            // A parent mismatch marks the candidate as rejected, unless owner.J
                            // holds for the candidate or emr. The orientation checks below still
                            // run before the flag is read.
                            if (!sameParent && !isOwnPoint)
                            {
                                isPossible = false;
                            }
                        }
                        // With emo false, a candidate is skipped whenever both emx and its own ref
                        // position are vertical, whatever emy is. With emo true, the same applies
                        // to horizontal.
                        if (!this.emo)
                        {
                            if (this.emx.IsVertical() && this.emy.IsVertical() && candidateRefInfo.IsVertical())
                            {
                                continue;
                            }
                            if (this.emx.IsVertical() && candidateRefInfo.IsVertical())
                            {
                                continue;
                            }
                        }
                        else
                        {
                            if (this.emx.IsHorizontal() && this.emy.IsHorizontal() && candidateRefInfo.IsHorizontal())
                            {
                                continue;
                            }
                            if (this.emx.IsHorizontal() && candidateRefInfo.IsHorizontal())
                            {
                                continue;
                            }
                        }
                        // If emr or HH satisfies both owner.J and owner.WH, a candidate that also
                        // satisfies both is rejected.
                        if ((owner.J(this.emr) && owner.WH(this.emr)) || (owner.J(this.HH) && owner.WH(this.HH)))
                        {
                            if (owner.J(candidate) && owner.WH(candidate))
                            {
                                isPossible = false;
                            }
                        }
                        if (!isPossible)
                        {
                            continue;
                        }
                        // State 1 makes the next MoveNext resume at case 1 and carry on with the
                        // same inner enumerator from where it stopped.
                        this.emm = candidate;
                        this.eml = 1;
                        return true;
                    }
                    // The inner enumerator is exhausted, so it is disposed and cleared and the
                    // state drops to -1.
                    this.AH();
                    this.ena = null;
                    return false;
                }
                catch
                {
                    ((IDisposable)this).Dispose();
                    throw;
                }
            }

            /// <summary>
            /// Ends the sequence by setting state -1 and disposing the inner enumerator if one was
            /// created.
            /// </summary>
            private void AH()
            {
                this.eml = -1;
                if (this.ena != null)
                {
                    this.ena.Dispose();
                }
            }

            /// <summary>
            /// Returns the last yielded point; before the first successful MoveNext it holds
            /// whatever emm was initialised to.
            /// </summary>
            ITableItemGradingPointViewModel IEnumerator<ITableItemGradingPointViewModel>.Current
            {
                [DebuggerHidden]
                get
                {
                    return this.emm;
                }
            }

            [DebuggerHidden]
            void IEnumerator.Reset()
            {
                // Restarting is not supported; call GetEnumerator again for a fresh pass.
                throw new NotSupportedException();
            }

            object IEnumerator.Current
            {
                [DebuggerHidden]
                get
                {
                    return this.emm;
                }
            }

            [DebuggerHidden]
            IEnumerator<ITableItemGradingPointViewModel> IEnumerable<ITableItemGradingPointViewModel>.GetEnumerator()
            {
                KTV.KRV enumerator;
                // The object serves as its own enumerator only once, and only on the thread that
                // created it; every other call gets a new instance starting at state 0.
                if (this.eml == -2 && this.emn == Environment.CurrentManagedThreadId)
                {
                    this.eml = 0;
                    enumerator = this;
                }
                else
                {
                    enumerator = new KTV.KRV(0);
                    enumerator.emq = this.emq;
                }
                // Copies the stored arguments into the working fields, so each enumeration starts
                // from the same inputs even after an earlier pass changed state.
                enumerator.emr = this.ems;
                enumerator.HH = this.emt;
                enumerator.emo = this.emp;
                return enumerator;
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<ITableItemGradingPointViewModel>)this).GetEnumerator();
            }
        }

        /// <summary>
        /// Yields grading points of the start point's fabric piece that can serve as end points.
        /// The start point is excluded, along with points returned by owner.acux and points the
        /// start point already has a Direction dependency on.
        /// </summary>
        private sealed class URV : IEnumerable<ITableItemGradingPointViewModel>, IEnumerable, IEnumerator<ITableItemGradingPointViewModel>, IDisposable, IEnumerator
        {
            /// <summary>
            /// 0 is ready to start, 1 is suspended after a yield, -3 is looping with a live inner
            /// enumerator, -1 is finished or running, and -2 lets GetEnumerator reuse this object.
            /// </summary>
            private int iteratorState;

            private ITableItemGradingPointViewModel currentEndPoint;

            /// <summary>
            /// Thread that created the object; GetEnumerator reuses this instance only from that
            /// thread.
            /// </summary>
            private int initialThreadId;

            public KTV enf;

            /// <summary>
            /// Working copy of enh, set per enumeration by GetEnumerator.
            /// </summary>
            private ITableItemGradingPointViewModel startGradingPoint;

            public ITableItemGradingPointViewModel enh;

            /// <summary>
            /// Working copy of enj, passed to owner.acux.
            /// </summary>
            private bool isRightSide;

            public bool enj;

            /// <summary>
            /// Points returned by owner.acux, computed once on the first MoveNext and consulted for
            /// every candidate.
            /// </summary>
            private List<ITableItemGradingPointViewModel> usedEndPoints;

            private IEnumerator<ITableItemGradingPointViewModel> gradingPointEnumerator;

            /// <summary>
            /// Records the creating thread alongside the starting state.
            /// </summary>
            [DebuggerHidden]
            public URV(int state)
            {
                this.iteratorState = state;
                this.initialThreadId = Environment.CurrentManagedThreadId;
            }

            [DebuggerHidden]
            void IDisposable.Dispose()
            {
                // Only states -3 and 1 hold a live inner enumerator, so only they need to dispose
                // it.
                int state = this.iteratorState;
                if (state == -3 || state == 1)
                {
                    this.DisposeGradingPointEnumerator();
                }
            }

            bool IEnumerator.MoveNext()
            {
                try
                {
                    KTV owner = this.enf;
                    switch (this.iteratorState)
                    {
                        case 0:
                            this.iteratorState = -1;
                            // The exclusion list and the inner enumerator are fetched on the first
                            // MoveNext rather than at construction, so the sequence reflects the
                            // data as it is at that point.
                            this.usedEndPoints = owner.acux(this.startGradingPoint, this.isRightSide);
                            this.gradingPointEnumerator = this.startGradingPoint.TableItemFabricPieceViewModel.GradingPoints.GetEnumerator();
                            this.iteratorState = -3;
                            break;
                        case 1:
                            this.iteratorState = -3;
                            break;
                        default:
                            return false;
                    }
                    while (this.gradingPointEnumerator.MoveNext())
                    {
                        // A new filter per candidate gives the predicate passed to Any its own
                        // captured point.
                        KTV.EndPointFilter filter = new KTV.EndPointFilter();
                        filter.possibleEndPoint = this.gradingPointEnumerator.Current;
                        if (filter.possibleEndPoint == this.startGradingPoint)
                        {
                            continue;
                        }
                        if (this.usedEndPoints.Contains(filter.possibleEndPoint))
                        {
                            continue;
                        }
                        // Skips a candidate that the start point already reaches through a
                        // Direction dependency.
                        if (this.startGradingPoint.GradingPointDependenciesViewModels.Any(new Func<IGradingPointDependencyViewModel, bool>(filter.IsDirectionDependencyOn)))
                        {
                            continue;
                        }
                        this.currentEndPoint = filter.possibleEndPoint;
                        // State 1 tells the next MoveNext to resume the same loop without
                        // refetching the exclusion list.
                        this.iteratorState = 1;
                        return true;
                    }
                    // The loop is exhausted, so the inner enumerator is disposed and cleared and
                    // the state becomes -1.
                    this.DisposeGradingPointEnumerator();
                    this.gradingPointEnumerator = null;
                    return false;
                }
                catch
                {
                    ((IDisposable)this).Dispose();
                    throw;
                }
            }

            /// <summary>
            /// Also sets state -1, so calling Dispose twice or calling MoveNext afterwards does
            /// nothing further.
            /// </summary>
            private void DisposeGradingPointEnumerator()
            {
                this.iteratorState = -1;
                if (this.gradingPointEnumerator != null)
                {
                    this.gradingPointEnumerator.Dispose();
                }
            }

            ITableItemGradingPointViewModel IEnumerator<ITableItemGradingPointViewModel>.Current
            {
                [DebuggerHidden]
                get
                {
                    // Last yielded end point; it stays unchanged after MoveNext returns false.
                    return this.currentEndPoint;
                }
            }

            [DebuggerHidden]
            void IEnumerator.Reset()
            {
                throw new NotSupportedException();
            }

            object IEnumerator.Current
            {
                [DebuggerHidden]
                get
                {
                    return this.currentEndPoint;
                }
            }

            [DebuggerHidden]
            IEnumerator<ITableItemGradingPointViewModel> IEnumerable<ITableItemGradingPointViewModel>.GetEnumerator()
            {
                KTV.URV uRV;
                // Reuses this object only when it has not yet been enumerated and the caller is on
                // the creating thread; otherwise a new instance starting at state 0 is built.
                if (this.iteratorState == -2 && this.initialThreadId == Environment.CurrentManagedThreadId)
                {
                    this.iteratorState = 0;
                    uRV = this;
                }
                else
                {
                    uRV = new KTV.URV(0);
                    uRV.enf = this.enf;
                }
                // Copies the arguments so each enumeration starts from the same start point and
                // side.
                uRV.startGradingPoint = this.enh;
                uRV.isRightSide = this.enj;
                return uRV;
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<ITableItemGradingPointViewModel>)this).GetEnumerator();
            }
        }
    }
}
