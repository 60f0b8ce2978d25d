/*
 * Text validation built from a set of IValidationRule objects. Validate returns an ErrorState and
 * ValidateInput a bool. The generic methods look up, create or remove rules by type.
 */
using System;
using System.Runtime.InteropServices;


namespace Lanvemex.Components.Business
{
    [Guid("403EBC15-3C04-4453-8193-86573CA392D7")]
    public interface IValidation
    {
        ErrorState Validate(string text);

        bool ValidateInput(string text);

        void AddRule(IValidationRule rule);

        void RemoveRule(IValidationRule rule);

        void RemoveRule<T>() where T : IValidationRule;

        T GetRule<T>() where T : IValidationRule;

        T CreateRule<T>() where T : IValidationRule;

        void CreateAndAddRule<T>() where T : IValidationRule;

        bool IsNumericValue();
    }

    /// <summary>
    /// A single rule with the same two checks, plus IsNumeric, which marks numeric rules.
    /// </summary>
    public interface IValidationRule
    {
        bool IsNumeric { get; }

        ErrorState Validate(string text);

        bool ValidateInput(string text);
    }
}
