namespace Lanvemex.Components.Business
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// Defines a RulesManager
	/// </summary>
	internal sealed class RulesManager : Lanvemex.Components.Business.IValidation
	{
		/// <summary>
		/// Validation rules
		/// </summary>
		private readonly List<IValidationRule> rules = new List<IValidationRule>();

		/// <summary>
		/// Validates the specified text.
		/// </summary>
		/// <param name="text">The text to Validate.</param>
		/// <returns>Validation result</returns>
		public ErrorState Validate(string text)
		{
			// With no rules, the result is NoError.
			ErrorState result = ErrorState.NoError;
			foreach (var rule in this.rules)
			{
				// Rules run in the order they were added, and only the first failing result is
				// returned. The order therefore decides which error is reported.
				result = rule.Validate(text);
				if (result != ErrorState.NoError)
				{
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Validates the input.
		/// </summary>
		/// <param name="text">The text to Validate.</param>
		/// <returns>Validation result</returns>
		public bool ValidateInput(string text)
		{
			// With no rules, any input is accepted. The first rule that refuses the input stops
			// the loop.
			var validity = true;
			foreach (var rule in this.rules)
			{
				validity = rule.ValidateInput(text);
				if (!validity)
				{
					break;
				}
			}

			return validity;
		}

		/// <summary>
		/// Adds the rule.
		/// </summary>
		/// <param name="rule">The rule.</param>
		public void AddRule(IValidationRule rule)
		{
			// Re-adding a rule moves it to the end of the list, so it is evaluated last.
			if (this.rules.Contains(rule))
			{
				bool wasDeleted = this.rules.Remove(rule);
			}

			this.rules.Add(rule);
		}

		/// <summary>
		/// Removes the rule.
		/// </summary>
		/// <param name="rule">The rule.</param>
		public void RemoveRule(IValidationRule rule)
		{
			bool wasDeleted = this.rules.Remove(rule);
		}

		/// <summary>
		/// Determines whether this instance is numeric value.
		/// </summary>
		/// <returns>Indicator that the instance is numeric type</returns>
		public bool IsNumericValue()
		{
			// True as soon as any rule is numeric, which callers can use to treat the field as
			// numeric input.
			return this.rules.Any(a => a.IsNumeric);
		}

		/// <summary>
		/// Removes the rule.
		/// </summary>
		/// <typeparam name="T"> rule type</typeparam>
		public void RemoveRule<T>() where T : IValidationRule
		{
			var ruleType = typeof(T).Name;
			// The match is by the simple interface name of T, so T should be the rule's interface,
			// not its class. Only the first match is removed, and if nothing matches, Remove(null)
			// does nothing.
			IValidationRule oldRule = this.rules.FirstOrDefault(a => a.GetType().GetInterface(ruleType) != null);
			bool wasDeleted = this.rules.Remove(oldRule);
		}

		/// <summary>
		/// Gets the rule.
		/// </summary>
		/// <typeparam name="T">rule type</typeparam>
		/// <returns>Current rule of type T</returns>
		public T GetRule<T>() where T : IValidationRule
		{
			var ruleType = typeof(T).Name;
			// Returns null when no rule implements an interface with T's name. If T is a class
			// rather than an interface, this also finds nothing.
			return (T)this.rules.FirstOrDefault(a => a.GetType().GetInterface(ruleType) != null);
		}

		/// <summary>
		/// Creates the rule.
		/// </summary>
		/// <typeparam name="T">Rule type</typeparam>
		/// <returns>Validation rule</returns>
		public T CreateRule<T>() where T : IValidationRule
		{
			// T is the rule's interface; the factory hands out the class bound to it. The new rule
			// is not added to the list.
			return (T)DependencyInjectionFactory.GetInstance(typeof(T));
		}

		/// <summary>
		/// Creates the rule and adds it.
		/// </summary>
		/// <typeparam name="T">Rule type</typeparam>
		public void CreateAndAddRule<T>() where T : IValidationRule
		{
			T rule = (T)DependencyInjectionFactory.GetInstance(typeof(T));
			// Unlike AddRule, this does not remove an existing equal rule, so several rules of one
			// type can coexist.
			this.rules.Add(rule);
		}
	}
}
