/*
 * Propagates grading point moves to the shape points tied to them by dependencies, one axis per
 * pass chosen by isHorizontal. Each grading point is resolved to its shape point through
 * GetRefPositionInfoBaseVm with aud.ShapeSizeItemViewModel. The per-axis
 * IsAbsolutePositionX/YMovedInternal flags on those points are the shared state: a set flag stops
 * _MoveHorizontal, _MoveVertical and _UpdateFullGradingPoint from writing that coordinate, and
 * flags are copied on to partners. _UpdateDependency and _UpdateOrientationDependency pick
 * partners from a grading point's dependency list and pass them to _UpdateGradingPointPosition or
 * _UpdateFullGradingPoint. _InitializeDependency pre-flags triples with two of three points
 * flagged, and the _CanUpdate methods read a flag or a GradingPointSettings entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanvemex.Components.Business;
using Lanvemex.Components.Business.Extensions;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	///<Summary>
	/// ISingleShapeBusiness 依存変更処理
	///</Summary>
	internal sealed partial class SingleShapeBusiness
	{
		/// <summary>
		/// 依存関係の更新
		/// </summary>
		/// <param name="gp">プルしたGP</param>
		/// <param name="isHorizontal">水平方向の処理か</param>
		/// <param name="updated">変更したGPのリスト</param>
		/// <returns>変更があったか</returns>
		private bool _UpdateDependency( ITableItemGradingPointViewModel gp, bool isHorizontal, List<ITableItemGradingPointViewModel> updated )
		{
			// result is combined with |= over every dependency, so it is true when any one call
			// reports a change, and later calls still run after a true.
			var result = false;
			// 依存するGPを利用
			var dependency = gp.GradingPointDependenciesCollection.Where( d => _IsVertical( d.Orientation ) ).ToList();
			// Only dependencies passing _IsVertical are used; with none, the method returns false
			// without touching any point.
			if ( !dependency.Any() )
			{
				return result;
			}
			// すべての依存しているGPに対して処理
			foreach ( var d in dependency )
			{
				// Ignored dependencies, and those lacking either their mirrored (partner) or axis
				// (full) grading point, contribute nothing.
				if ( d.IsIgnored )
				{
					continue;
				}
				// PartnerのGP
				var partner = d.KindMirrorGradingPointMirroredViewModel;
				// FullのGP
				var full = d.KindMirrorGradingPointAxisViewModel;
				if ( partner == null || full == null )
				{
					continue;
				}
				// 処理済みのGPタプルに含まれていたら次のGPへ
				if ( auc.Contains( Tuple.Create( partner, isHorizontal ) ) )
				{
					continue;
				}
				// Whether the partner's or the full point's flag is set on the current axis
				// decides the branch below; when neither is set, this dependency changes nothing
				// in this pass.
				var partner_is_relational = false;
				var full_is_relational = false;

				// 各ポイントに対応したシェイプの点
				var partner_obj = partner.GetRefPositionInfoBaseVm( aud.ShapeSizeItemViewModel );
				// self is the shape point of the pulled gp; it is compared with the partner's
				// point to order the pair below.
				var self = gp.GetRefPositionInfoBaseVm( aud.ShapeSizeItemViewModel );

				// && binds tighter than ||, so this reads the X flag on a horizontal pass and the
				// Y flag on a vertical pass; the full point's test below works the same way.
				if ( isHorizontal && partner_obj.IsAbsolutePositionXMovedInternal || !isHorizontal && partner_obj.IsAbsolutePositionYMovedInternal )
				{
					partner_is_relational = true;
				}
				var full_obj = full.GetRefPositionInfoBaseVm( aud.ShapeSizeItemViewModel );
				if ( isHorizontal && full_obj.IsAbsolutePositionXMovedInternal || !isHorizontal && full_obj.IsAbsolutePositionYMovedInternal )
				{
					full_is_relational = true;
				}

				if ( partner_is_relational || full_is_relational )
				{
					// The full point is recomputed as a midpoint when only it is flagged, or when
					// both are flagged while the full point is not IsOrigin and the partner is.
					// Every other flagged combination, including the partner flagged alone, goes
					// to the else branch that moves points through _UpdateGradingPointPosition.
					if ( !partner_is_relational && full_is_relational || partner_is_relational && full_is_relational && !full.IsOrigin && partner.IsOrigin )
					{
						var target = 1;
						ITableItemRefPositionInfoBaseViewModel small;
						ITableItemRefPositionInfoBaseViewModel large;
						// small gets the lower coordinate on the current axis and large the
						// higher; on a tie partner_obj becomes small. For example self X 12 and
						// partner X 8 give small = partner_obj and large = self.
						if ( isHorizontal )
						{
							if ( self.DataItem.TargetPositionInCm.X < partner_obj.DataItem.TargetPositionInCm.X )
							{
								small = self;
								large = partner_obj;
							}
							else
							{
								small = partner_obj;
								large = self;
							}
						}
						else
						{
							if ( self.DataItem.TargetPositionInCm.Y < partner_obj.DataItem.TargetPositionInCm.Y )
							{
								small = self;
								large = partner_obj;
							}
							else
							{
								small = partner_obj;
								large = self;
							}
						}
						// The midpoint that _UpdateFullGradingPoint writes, small + (large -
						// small) / 2, is the same for either order, so the ordering only fixes
						// which shape point goes in as originShape and which as partnerShape.
						result |= _UpdateFullGradingPoint( gp, partner, small, large, target, isHorizontal );
					}
					else
					{
						// motion is true when the dependency's orientation matches the pass axis,
						// OnHorizontalAxis on a horizontal pass or OnVerticalAxis on a vertical
						// one; only then is the full grading point passed as the last argument,
						// otherwise null.
						var motion = d.Orientation == GradingPointDependencyOrientation.OnHorizontalAxis && isHorizontal || d.Orientation == GradingPointDependencyOrientation.OnVerticalAxis && !isHorizontal;
						// The as casts yield null when the point is not of that type; each of the
						// four blocks below handles one mark/line pairing of self and partner and
						// passes only the casts that fit it, the rest as null.
						var LineSelf = self as ITableItemShapeLineViewModel;
						var MarkSelf = self as ITableItemShapeMarkViewModel;
						var LinePartner = partner_obj as ITableItemShapeLineViewModel;
						var MarkPartner = partner_obj as ITableItemShapeMarkViewModel;
						if ( self.IsShapeMark )
						{
							if ( partner_obj.IsShapeMark )
							{
								if ( motion )
								{
									result |= _UpdateGradingPointPosition( null, null, MarkSelf, MarkPartner, isHorizontal, updated, full );
								}
								else
								{
									result |= _UpdateGradingPointPosition( null, null, MarkSelf, MarkPartner, isHorizontal, updated, null );
								}
							}
						}
						if ( !self.IsShapeMark )
						{
							if ( !partner_obj.IsShapeMark )
							{
								if ( motion )
								{
									result |= _UpdateGradingPointPosition( LineSelf, LinePartner, null, null, isHorizontal, updated, full );
								}
								else
								{
									result |= _UpdateGradingPointPosition( LineSelf, LinePartner, null, null, isHorizontal, updated, null );
								}
							}
						}
						if ( !self.IsShapeMark )
						{
							if ( partner_obj.IsShapeMark )
							{
								if ( motion )
								{
									result |= _UpdateGradingPointPosition( LineSelf, null, null, MarkPartner, isHorizontal, updated, full );
								}
								else
								{
									result |= _UpdateGradingPointPosition( LineSelf, null, null, MarkPartner, isHorizontal, updated, null );
								}
							}
						}
						if ( self.IsShapeMark )
						{
							if ( !partner_obj.IsShapeMark )
							{
								if ( motion )
								{
									result |= _UpdateGradingPointPosition( null, LinePartner, MarkSelf, null, isHorizontal, updated, full );
								}
								else
								{
									result |= _UpdateGradingPointPosition( null, LinePartner, MarkSelf, null, isHorizontal, updated, null );
								}
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// 指定方向の依存関係の更新
		/// </summary>
		/// <param name="gp">プルしたGP</param>
		/// <param name="ort">対象とする依存の方向</param>
		/// <param name="isHorizontal">水平方向の処理か</param>
		/// <param name="updated">変更したGPのリスト</param>
		/// <returns>変更があったか</returns>
		private bool _UpdateOrientationDependency( ITableItemGradingPointViewModel gp, GradingPointDependencyOrientation ort, bool isHorizontal, List<ITableItemGradingPointViewModel> updated )
		{
			var result = false;
			// Same _IsVertical filter as _UpdateDependency, but the point moved against is the
			// dependency's position grading point rather than a mirrored partner.
			var dependency = gp.GradingPointDependenciesCollection.Where( d => _IsVertical( d.Orientation ) ).ToList();
			if ( !dependency.Any() )
			{
				return result;
			}
			foreach ( var d in dependency )
			{
				// OnHorizontalAxis dependencies are always processed; any other orientation only
				// when it equals ort.
				if ( d.Orientation != GradingPointDependencyOrientation.OnHorizontalAxis && d.Orientation != ort )
				{
					continue;
				}
				var origin = d.KindPositionGradingPointViewModel;
				// An origin that is a shape mark according to aub.GradingPointBusiness never
				// drives a move here, nor does one whose (origin, isHorizontal) tuple auc already
				// contains.
				if ( origin == null || aub.GradingPointBusiness.IsShapeMark( origin ) || auc.Contains( Tuple.Create( origin, isHorizontal ) ) )
				{
					continue;
				}
				// 各ポイントに対応したシェイプの点を計算(キャストが成功しないとnull)
				var gpShape = gp.GetRefPositionInfoBaseVm( aud.ShapeSizeItemViewModel );
				var originShape = origin.GetRefPositionInfoBaseVm( aud.ShapeSizeItemViewModel );
				var LineSelf = gpShape as ITableItemShapeLineViewModel;
				var MarkSelf = gpShape as ITableItemShapeMarkViewModel;
				var LineOrigin = originShape as ITableItemShapeLineViewModel;
				var MarkOrigin = originShape as ITableItemShapeMarkViewModel;
				// Exactly one of the four pairings below matches; the last argument to
				// _UpdateGradingPointPosition is always null here, unlike the motion case in
				// _UpdateDependency.
				if ( gpShape.IsShapeMark )
				{
					if ( originShape.IsShapeMark )
					{
						result |= _UpdateGradingPointPosition( null, null, MarkSelf, MarkOrigin, isHorizontal, updated, null );
					}
				}
				if ( !gpShape.IsShapeMark )
				{
					if ( !originShape.IsShapeMark )
					{
						result |= _UpdateGradingPointPosition( LineSelf, LineOrigin, null, null, isHorizontal, updated, null );
					}
				}
				if ( !gpShape.IsShapeMark )
				{
					if ( originShape.IsShapeMark )
					{
						result |= _UpdateGradingPointPosition( LineSelf, null, null, MarkOrigin, isHorizontal, updated, null );
					}
				}
				if ( gpShape.IsShapeMark )
				{
					if ( !originShape.IsShapeMark )
					{
						result |= _UpdateGradingPointPosition( null, LineOrigin, MarkSelf, null, isHorizontal, updated, null );
					}
				}
			}
			return result;
		}

		/// <summary>
		/// 水平方向
		/// </summary>
		/// <param name="origin">基準となる点</param>
		/// <param name="partner">移動する点</param>
		/// <param name="calcValue">移動先の値</param>
		/// <param name="target">グリッド幅</param>
		/// <param name="self">またがり依存の中心となる点</param>
		/// <returns>変更があったか</returns>
		private static bool _MoveHorizontal( ITableItemRefPositionInfoBaseViewModel origin, ITableItemRefPositionInfoBaseViewModel partner, double calcValue, int target, ITableItemRefPositionInfoBaseViewModel self = null )
		{
			// パートナーをワークシェイプ上に配置する座標を計算
			Position<double> partnerPosition = default;
			// Returns false without writing when the partner's X flag is already set, so a flagged
			// point is not moved on this axis here.
			var result = false;
			if ( partner.IsAbsolutePositionXMovedInternal )
			{
				return result;
			}
			// The position before the write is kept so the change test below can compare both
			// coordinates.
			partnerPosition = new Position<double>( partner.DataItem.TargetPositionInCm.X, partner.DataItem.TargetPositionInCm.Y );
			// The first setter is chosen when the origin is a shape mark or the partner still sits
			// at its InitialTarget on both X and Y within IsNearlySame; a partner already
			// displaced from its initial target goes through SetAndMoveTargetX.
			if ( origin.IsShapeMark || ( partner.DataItem.TargetPositionInCm.X.IsNearlySame( partner.DataItem.InitialTarget.X ) && partner.DataItem.TargetPositionInCm.Y.IsNearlySame( partner.DataItem.InitialTarget.Y ) ) )
			{
				partner.DataItem.SetTargetWithoutMovedFlagX( calcValue );
			}
			else
			{
				partner.DataItem.SetAndMoveTargetX( calcValue );
			}
			// result reflects a real change of either coordinate, so writing the value already
			// there reports false unless a flag is set below.
			if ( !partner.DataItem.TargetPositionInCm.Y.IsNearlySame( partnerPosition.Y ) || !partner.DataItem.TargetPositionInCm.X.IsNearlySame( partnerPosition.X ) )
			{
				result = true;
			}
			// In a straddle dependency (self given) the partner is flagged only when both origin
			// and self have the X flag; otherwise the origin's X flag alone decides. Setting the
			// flag makes the result true even if the coordinate did not change.
			if ( self != null )
			{
				if ( origin.IsAbsolutePositionXMovedInternal && self.IsAbsolutePositionXMovedInternal )
				{
					partner.IsAbsolutePositionXMovedInternal = true;
					result = true;
				}
			}
			else if ( origin.IsAbsolutePositionXMovedInternal )
			{
				partner.IsAbsolutePositionXMovedInternal = true;
				result = true;
			}
			return result;
		}

		/// <summary>
		/// 垂直方向
		/// </summary>
		/// <param name="origin">基準となる点</param>
		/// <param name="partner">移動する点</param>
		/// <param name="calcValue">移動先の値</param>
		/// <param name="target">グリッド幅</param>
		/// <param name="self">またがり依存の中心となる点</param>
		/// <returns>変更があったか</returns>
		private static bool _MoveVertical( ITableItemRefPositionInfoBaseViewModel origin, ITableItemRefPositionInfoBaseViewModel partner, double calcValue, int target, ITableItemRefPositionInfoBaseViewModel self = null )
		{
			// パートナーをワークシェイプ上に配置する座標を計算
			Position<double> partnerPosition = default;
			// Same steps as _MoveHorizontal on the Y axis: early return on the partner's Y flag,
			// the same choice of setter, the same change test over both coordinates and the same
			// flag propagation rule.
			var result = false;
			if ( partner.IsAbsolutePositionYMovedInternal )
			{
				return result;
			}
			partnerPosition = new Position<double>( partner.DataItem.TargetPositionInCm.X, partner.DataItem.TargetPositionInCm.Y );
			if ( origin.IsShapeMark || ( partner.DataItem.TargetPositionInCm.X.IsNearlySame( partner.DataItem.InitialTarget.X ) && partner.DataItem.TargetPositionInCm.Y.IsNearlySame( partner.DataItem.InitialTarget.Y ) ) )
			{
				partner.DataItem.SetTargetWithoutMovedFlagY( calcValue );
			}
			else
			{
				partner.DataItem.SetAndMoveTargetY( calcValue );
			}
			if ( !partner.DataItem.TargetPositionInCm.Y.IsNearlySame( partnerPosition.Y ) || !partner.DataItem.TargetPositionInCm.X.IsNearlySame( partnerPosition.X ) )
			{
				result = true;
			}
			if ( self != null )
			{
				if ( origin.IsAbsolutePositionYMovedInternal && self.IsAbsolutePositionYMovedInternal )
				{
					partner.IsAbsolutePositionYMovedInternal = true;
					result = true;
				}
			}
			else if ( origin.IsAbsolutePositionYMovedInternal )
			{
				partner.IsAbsolutePositionYMovedInternal = true;
				result = true;
			}
			return result;
		}

		/// <summary>
		/// 水平方向
		/// </summary>
		/// <param name="origin">基準となる点</param>
		/// <param name="partner">移動する点</param>
		/// <param name="self">またがり依存の中心となる点</param>
		private bool _UpdateHorizontalPosition( ITableItemRefPositionInfoBaseViewModel origin, ITableItemRefPositionInfoBaseViewModel partner, ITableItemRefPositionInfoBaseViewModel self = null )
		{
			// Either point missing means nothing to do and no change is reported.
			if ( origin == null || partner == null )
			{
				return false;
			}
			var target = 1;
			// 現在値
			var value = origin.DataItem.TargetPositionInCm.X;
			// またがり依存の場合
			if ( self != null )
			{
				var s = self.DataItem.TargetPositionInCm.X;
				// In a straddle dependency the target is the origin reflected through self, 2s -
				// origin. For example origin X 3 and self X 5 give 7, placing the partner as far
				// past self as the origin lies before it.
				value = s - value + s;
			}
			// When the partner already sits at the target within IsNearlySame, nothing moves; the
			// origin's X flag is copied to the partner only if the two flags differ, the origin's
			// is the set one, and in a straddle self is flagged too.
			if ( partner.DataItem.TargetPositionInCm.X.IsNearlySame( value ) )
			{
				if ( partner.IsAbsolutePositionXMovedInternal != origin.IsAbsolutePositionXMovedInternal && ( self == null || self.IsAbsolutePositionXMovedInternal ) )
				{
					if ( origin.IsAbsolutePositionXMovedInternal )
					{
						var originGradingPoint = origin.TableItemGradingPointViewModel;
						var partnerGradingPoint = partner.TableItemGradingPointViewModel;
						// Two shape mark grading points with equal Key count as the same point, so
						// the flag is not copied and false is returned.
						if ( aub.GradingPointBusiness.IsShapeMark( originGradingPoint ) && aub.GradingPointBusiness.IsShapeMark( partnerGradingPoint ) )
						{
							if ( originGradingPoint.Key.Equals( partnerGradingPoint.Key ) )
							{
								return false;
							}
						}
						partner.IsAbsolutePositionXMovedInternal = true;
						return true;
					}
				}
				return false;
			}
			// Otherwise _MoveHorizontal writes value and handles the flags, subject to its own
			// early return on a flagged partner.
			return _MoveHorizontal( origin, partner, value, target, self );
		}

		/// <summary>
		/// 垂直方向
		/// </summary>
		/// <param name="origin">基準となる点</param>
		/// <param name="partner">移動する点</param>
		/// <param name="self">またがり依存の中心となる点</param>
		private bool _UpdateVerticalPosition( ITableItemRefPositionInfoBaseViewModel origin, ITableItemRefPositionInfoBaseViewModel partner, ITableItemRefPositionInfoBaseViewModel self )
		{
			// Same steps as _UpdateHorizontalPosition on the Y axis; here self has no default and
			// must always be passed, possibly as null.
			if ( origin == null || partner == null )
			{
				return false;
			}
			var target = 1;
			// 現在値
			var value = origin.DataItem.TargetPositionInCm.Y;
			// またがり依存の場合
			if ( self != null )
			{
				var s = self.DataItem.TargetPositionInCm.Y;
				value = s - value + s;
			}
			if ( partner.DataItem.TargetPositionInCm.Y.IsNearlySame( value ) )
			{
				if ( partner.IsAbsolutePositionYMovedInternal != origin.IsAbsolutePositionYMovedInternal && ( self == null || self.IsAbsolutePositionYMovedInternal ) )
				{
					if ( origin.IsAbsolutePositionYMovedInternal )
					{
						var originGradingPoint = origin.TableItemGradingPointViewModel;
						var partnerGradingPoint = partner.TableItemGradingPointViewModel;
						if ( aub.GradingPointBusiness.IsShapeMark( originGradingPoint ) && aub.GradingPointBusiness.IsShapeMark( partnerGradingPoint ) )
						{
							if ( originGradingPoint.Key.Equals( partnerGradingPoint.Key ) )
							{
								return false;
							}
						}
						partner.IsAbsolutePositionYMovedInternal = true;
						return true;
					}
				}
				return false;
			}
			return _MoveVertical( origin, partner, value, target, self );
		}

		/// <summary>
		/// GPに対応するシェイプの点を適用済みにする
		/// </summary>
		private void _SetAdapted( ITableItemGradingPointViewModel gp, bool isHorizontal )
		{
			// A null gp is ignored; otherwise only the flag for the current axis is set and the
			// other axis is left as it is.
			if ( gp == null )
			{
				return;
			}
			var vm = gp.GetRefPositionInfoBaseVm( aud.ShapeSizeItemViewModel );
			if ( isHorizontal )
			{
				vm.IsAbsolutePositionXMovedInternal = true;
			}
			else
			{
				vm.IsAbsolutePositionYMovedInternal = true;
			}
		}

		/// <summary>
		/// 依存するGPを変更するために必要な情報の初期化
		/// </summary>
		private void _InitializeDependency( ITableItemGradingPointViewModel gp, bool isHorizontal )
		{
			// Unlike the update methods this one filters with _IsHorizontal; each triple is the
			// pulled gp, the dependency's mirrored partner and its axis grading point.
			var dependency = gp.GradingPointDependenciesCollection.Where( d => _IsHorizontal( d.Orientation ) ).ToList();
			if ( !dependency.Any() )
			{
				return;
			}
			// すべての依存しているGPに対して処理
			foreach ( var d in dependency )
			{
				if ( d.IsIgnored )
				{
					continue;
				}
				// The two nested tests skip OnHorizontalAxis dependencies on a vertical pass and
				// OnVerticalAxis dependencies on a horizontal pass; any other orientation is
				// processed on both passes.
				if ( isHorizontal || d.Orientation != GradingPointDependencyOrientation.OnHorizontalAxis )
				{
					if ( !isHorizontal || d.Orientation != GradingPointDependencyOrientation.OnVerticalAxis )
					{
						var targetGP = d.KindMirrorGradingPointAxisViewModel;
						var partnerGP = d.KindMirrorGradingPointMirroredViewModel;
						// count is how many of the three shape points already carry the flag for
						// the current axis.
						var count = 0;
						var originVM = gp.GetRefPositionInfoBaseVm( aud.ShapeSizeItemViewModel );
						var partnerVM = partnerGP.GetRefPositionInfoBaseVm( aud.ShapeSizeItemViewModel );
						var fullVM = targetGP.GetRefPositionInfoBaseVm( aud.ShapeSizeItemViewModel );
						if ( isHorizontal )
						{
							if ( originVM.IsAbsolutePositionXMovedInternal )
							{
								count += 1;
							}
							if ( partnerVM.IsAbsolutePositionXMovedInternal )
							{
								count += 1;
							}
							if ( fullVM.IsAbsolutePositionXMovedInternal )
							{
								count += 1;
							}
						}
						else
						{
							if ( originVM.IsAbsolutePositionYMovedInternal )
							{
								count += 1;
							}
							if ( partnerVM.IsAbsolutePositionYMovedInternal )
							{
								count += 1;
							}
							if ( fullVM.IsAbsolutePositionYMovedInternal )
							{
								count += 1;
							}
						}
						// Only a count of exactly two completes the triple: gp and partner flagged
						// with the full point unflagged gives 2, and all three become flagged. A
						// count of 0, 1 or 3 leaves every flag as it is.
						if ( count == 2 )
						{
							_SetAdapted( gp, isHorizontal );
							_SetAdapted( partnerGP, isHorizontal );
							_SetAdapted( targetGP, isHorizontal );
						}
					}
				}
			}
		}

		/// <summary>
		/// ターゲットとなるGP同士の依存関係を取得する
		/// </summary>
		/// <param name="origin">依存元のGP</param>
		/// <param name="partner">パートナーのGP</param>
		/// <param name="isHorizontal">水平方向の処理か</param>
		/// <returns>見つかった依存先のGP、なければnull</returns>
		private ITableItemGradingPointViewModel _FindFullGradingPoint( ITableItemGradingPointViewModel origin, ITableItemGradingPointViewModel partner, bool isHorizontal )
		{
			// Applies the same orientation rule as _InitializeDependency and returns the axis
			// grading point of the first non-ignored dependency whose mirrored grading point is
			// partner; later matches are never looked at.
			if ( origin.GradingPointDependenciesCollection.Any() )
			{
				var dependent = origin.GradingPointDependenciesCollection.Where( d => _IsHorizontal( d.Orientation ) ).ToList();
				foreach ( var d in dependent )
				{
					if ( d.IsIgnored )
					{
						continue;
					}
					if ( !isHorizontal || d.Orientation != GradingPointDependencyOrientation.OnVerticalAxis )
					{
						if ( isHorizontal || d.Orientation != GradingPointDependencyOrientation.OnHorizontalAxis )
						{
							var item = d.KindMirrorGradingPointMirroredViewModel;
							if ( item != null && item == partner )
							{
								return d.KindMirrorGradingPointAxisViewModel;
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Recomputes or settles the full grading point that _FindFullGradingPoint finds for origin
		/// and partner, returning false when there is none. On the pass axis an unflagged full
		/// point is set to the midpoint of originShape and partnerShape, e.g. 4 and 10 give 4 + (10
		/// - 4) / 2 = 7, and a change is reported only if that differs from its old value within
		/// IsNearlySame. A flagged full point is not moved; instead both shapes get the flag, with
		/// true if either was newly flagged.
		/// </summary>
		private bool _UpdateFullGradingPoint( ITableItemGradingPointViewModel origin, ITableItemGradingPointViewModel partner, ITableItemRefPositionInfoBaseViewModel originShape, ITableItemRefPositionInfoBaseViewModel partnerShape, int target, bool isHorizontal )
		{
			var result = false;
			var targetGP = _FindFullGradingPoint( origin, partner, isHorizontal );
			if ( targetGP == null )
			{
				return false;
			}
			var fullShape = targetGP.GetRefPositionInfoBaseVm( aud.ShapeSizeItemViewModel );
			if ( isHorizontal )
			{
				if ( !fullShape.IsAbsolutePositionXMovedInternal )
				{
					var originHCalcValue = originShape.DataItem.TargetPositionInCm.X;
					var partnerHCalcValue = partnerShape.DataItem.TargetPositionInCm.X;
					var current = fullShape.DataItem.TargetPositionInCm.X;
					fullShape.DataItem.SetTargetWithoutMovedFlagX( originHCalcValue + ( partnerHCalcValue - originHCalcValue ) / 2.0 );
					var number = fullShape.DataItem.TargetPositionInCm.X;
					result = current.IsNearlySame( number ) == false;
				}
				else
				{
					// Once set, these flags make _MoveHorizontal return early if either point
					// later comes in as its partner.
					if ( !originShape.IsAbsolutePositionXMovedInternal )
					{
						originShape.IsAbsolutePositionXMovedInternal = true;
						result = true;
					}
					if ( !partnerShape.IsAbsolutePositionXMovedInternal )
					{
						partnerShape.IsAbsolutePositionXMovedInternal = true;
						result = true;
					}
				}
			}
			else if ( !fullShape.IsAbsolutePositionYMovedInternal )
			{
				// Vertical pass: the same midpoint-or-flag logic on Y.
				var originVCalcValue = originShape.DataItem.TargetPositionInCm.Y;
				var partnerVCalcValue = partnerShape.DataItem.TargetPositionInCm.Y;
				var current = fullShape.DataItem.TargetPositionInCm.Y;
				fullShape.DataItem.SetTargetWithoutMovedFlagY( originVCalcValue + ( partnerVCalcValue - originVCalcValue ) / 2.0 );
				var number2 = fullShape.DataItem.TargetPositionInCm.Y;
				result = current.IsNearlySame( number2 ) == false;
			}
			else
			{
				if ( !originShape.IsAbsolutePositionYMovedInternal )
				{
					originShape.IsAbsolutePositionYMovedInternal = true;
					result = true;
				}
				if ( !partnerShape.IsAbsolutePositionYMovedInternal )
				{
					partnerShape.IsAbsolutePositionYMovedInternal = true;
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// GPに対応する点が水平方向に適用済みか
		/// </summary>
		/// <param name="key">対象のGP</param>
		/// <returns>適用済みか</returns>
		private bool _CanUpdateHorizontalShape( ITableItemGradingPointViewModel key )
		{
			// Reads only the X flag of the gp's shape point; no GradingPointSettings entry is
			// consulted, so the result matches _CanUpdateHorizontalMeasurement.
			return key.GetRefPositionInfoBaseVm( aud.ShapeSizeItemViewModel ).IsAbsolutePositionXMovedInternal;
		}

		/// <summary>
		/// ダイアログのチェックボックスによってグレーディングポイントの依存計算を有効化/無効化する
		/// </summary>
		/// <param name="key">対象のGP</param>
		/// <returns>有効か</returns>
		private bool _CanUpdateVerticalMeasurement( ITableItemGradingPointViewModel key )
		{
			// The result is the Y flag of the gp's shape point; no GradingPointSettings entry is
			// read.
			return key.GetRefPositionInfoBaseVm( aud.ShapeSizeItemViewModel ).IsAbsolutePositionYMovedInternal;
		}

		/// <summary>
		/// ダイアログのチェックボックスによってグレーディングポイントの依存計算を有効化/無効化する
		/// </summary>
		/// <param name="key">GPのキー</param>
		/// <returns>有効か</returns>
		private bool _CanUpdateSingleLocationGradingPoint( Key16 key )
		{
			// Mode alone decides; IsEnabled and IsChecked are not looked at, unlike the dependent
			// variants below.
			return GradingPointSettings[ key ].Mode == GradingPointUpdateMode.Location;
		}

		/// <summary>
		/// ダイアログのチェックボックスによってグレーディングポイントの依存計算を有効化/無効化する
		/// </summary>
		/// <param name="key">GPのキー</param>
		/// <returns>有効か</returns>
		private bool _CanUpdateVerticalDependentGradingPoint( Key16 key )
		{
			// True only when the entry is enabled, checked and in Dependent mode; any one missing
			// gives false. _CanUpdateHorizontalDependentGradingPoint applies the identical test.
			if ( GradingPointSettings[ key ].IsEnabled )
			{
				if ( GradingPointSettings[ key ].IsChecked )
				{
					return GradingPointSettings[ key ].Mode == GradingPointUpdateMode.Dependent;
				}
			}
			return false;
		}

		/// <summary>
		/// ダイアログのチェックボックスによってグレーディングポイントの依存計算を有効化/無効化する
		/// </summary>
		/// <param name="key">GPのキー</param>
		/// <returns>有効か</returns>
		private bool _CanUpdateDependentGradingPoint( Key16 key )
		{
			// Enabled and checked suffice here, whatever the Mode;
			// _CanUpdateHorizontalGradingPoint applies the same test.
			if ( GradingPointSettings[ key ].IsEnabled )
			{
				return GradingPointSettings[ key ].IsChecked;
			}
			return false;
		}

		/// <summary>
		/// ダイアログのチェックボックスによってグレーディングポイントの依存計算を有効化/無効化する
		/// </summary>
		/// <param name="key">GPのキー</param>
		/// <returns>有効か</returns>
		private bool _CanUpdateSingleHorizontalGradingPoint( Key16 key )
		{
			// Mode must be Horizontal; the enabled and checked state are ignored.
			return GradingPointSettings[ key ].Mode == GradingPointUpdateMode.Horizontal;
		}

		/// <summary>
		/// ダイアログのチェックボックスによってグレーディングポイントの依存計算を有効化/無効化する
		/// </summary>
		/// <param name="key">GPのキー</param>
		/// <returns>有効か</returns>
		private bool _CanUpdateHorizontalDependentGradingPoint( Key16 key )
		{
			// Same three-part test as _CanUpdateVerticalDependentGradingPoint: enabled, checked
			// and Dependent mode.
			if ( GradingPointSettings[ key ].IsEnabled )
			{
				if ( GradingPointSettings[ key ].IsChecked )
				{
					return GradingPointSettings[ key ].Mode == GradingPointUpdateMode.Dependent;
				}
			}
			return false;
		}

		/// <summary>
		/// ダイアログのチェックボックスによってグレーディングポイントの依存計算を有効化/無効化する
		/// </summary>
		/// <param name="key">GPのキー</param>
		/// <returns>有効か</returns>
		private bool _CanUpdateHorizontalGradingPoint( Key16 key )
		{
			// Checked counts only when the entry is enabled; Mode is not consulted.
			if ( GradingPointSettings[ key ].IsEnabled )
			{
				return GradingPointSettings[ key ].IsChecked;
			}
			return false;
		}

		/// <summary>
		/// ダイアログのチェックボックスによってグレーディングポイントの依存計算を有効化/無効化する
		/// </summary>
		/// <param name="key">対象のGP</param>
		/// <returns>有効か</returns>
		private bool _CanUpdateHorizontalMeasurement( ITableItemGradingPointViewModel key )
		{
			// Same X-flag read as _CanUpdateHorizontalShape.
			return key.GetRefPositionInfoBaseVm( aud.ShapeSizeItemViewModel ).IsAbsolutePositionXMovedInternal;
		}
	}
}
