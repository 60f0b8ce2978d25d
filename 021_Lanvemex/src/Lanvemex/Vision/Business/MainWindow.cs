/*
 * Tracks how many knitting element and pattern element editors are open, one counter per kind, and
 * exposes that through the state machine's Editors property.
 */
using System.Threading;
using Lanvemex.Components.Business;

namespace Lanvemex.Vision.Business
{
    internal sealed class MainWindowState : IEditorState
    {
        /// <summary>
        /// _kel is changed by ProcessKnittingElementEditorState and _ipeo by
        /// ProcessPatternElementEditorState; an editor kind counts as open while its counter is
        /// above zero.
        /// </summary>
        private int _kel = 0;
        private int _ipeo = 0;
        /// <summary>
        /// 取得一個值，該值會指示是否有任何編輯器已經開啟。
        /// </summary>
        /// <remarks>IEditorState 介面要求的屬性。</remarks>
        public bool IsAnyEditorOpen
        {
            get
            {
                return 0 < _kel || 0 < _ipeo;
            }
        }

        public bool IsKnittingElementEditorOpen
        {
            get
            {
                return 0 < _kel;
            }
        }

        public void ProcessKnittingElementEditorState(bool isOpening)
        {
            // Interlocked keeps concurrent opens and closes from losing updates. Each open must be
            // matched by one close, since an extra close takes the count below zero and hides a
            // later open.
            if (isOpening)
                Interlocked.Increment(ref _kel);
            else
                Interlocked.Decrement(ref _kel);
        }

        public bool IPatternElementEditorOpen
        {
            get
            {
                return 0 < _ipeo;
            }
        }

        public void ProcessPatternElementEditorState(bool isOpening)
        {
            if (isOpening)
                Interlocked.Increment(ref _ipeo);
            else
                Interlocked.Decrement(ref _ipeo);
        }
    }

    internal sealed class MainWindowStateMachine : IStateMachine
    {
        private readonly MainWindowState _mws = new MainWindowState();

        public IEditorState Editors
        {
            get
            {
                return this._mws;
            }
        }

        /// <summary>
        /// The state machine holds only its editor counters, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
