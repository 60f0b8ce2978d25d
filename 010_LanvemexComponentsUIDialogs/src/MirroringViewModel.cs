/*
 * Resolves a pattern element reflection control lazily from the dependency injection factory and
 * shows it to the view. Cleanup and language-change notices are forwarded to the control once it
 * exists. This override of OnOk returns true with no checks.
 */
using System.Windows.Controls;

using Lanvemex.Components.UI.UserControls;

namespace Lanvemex.Components.UI.Dialogs
{
    /// <summary>
    /// Обеспечивает связь контролов диалога и его функционал
    /// </summary>
    public class MirroringViewModel : DialogViewModelBase
    {
        #region --- Поля ---
        /// <summary>
        /// Stays null until the PatternElementReflectionControl getter first runs, so Cleanup and
        /// OnLanguageChanged skip the control if the view never read that property.
        /// </summary>
        private IPatternElementReflectionControl control;
        #endregion

        #region --- Свойства ---
        /// <summary>
        /// Получает контрол отражения элементов макета
        /// </summary>
        public UserControl PatternElementReflectionControl
        {
            get
            {
                if (control == null)
                {
                    control = DependencyInjectionFactory.GetInstance<IPatternElementReflectionControl>();
                }
                // Gives null if the resolved instance is not a UserControl, but the field still
                // keeps that instance.
                return control as UserControl;
            }
        }
        #endregion

        #region --- Методы ---
        /// <summary>
        /// Очищает объект
        /// </summary>
        public override void Cleanup()
        {
            if (control != null)
                control.Cleanup();
            base.Cleanup();
        }
        /// <summary>
        /// Уведомляет об изменении языка
        /// </summary>
        public override void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            if(control != null)
                this.control.NoitifyLanguageChange();
        }
        protected override bool OnOk()
        {
            return true;
        }
        #endregion
    }
}
