/*
 * XAML switch converter. Each Case pairs a Selector with a Value. Convert returns the Value of the
 * first Case whose Selector equals the bound value. When no Case matches, it returns DefaultValue,
 * or Binding.DoNothing so the target keeps its current value. Cases is filled in markup, and each
 * converter instance starts with its own empty collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.SupplyChain.Views.Converters
{
    public class Case : DependencyObject
    {
        /// <summary>
        /// Value is a dependency property so that it can be bound. Selector is a plain property, so
        /// it takes only literal or static values.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(object), typeof(Case),
            new PropertyMetadata(default(object)));

        public object Value
        {
            get => GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Matching uses Selector.Equals(value), so the selector must have the same type as the
        /// bound value; for example, a boxed enum equals only the same enum value.
        /// </summary>
        public object Selector { get; set; }
    }

    [ValueConversion(typeof(object), typeof(object))]
    public class SwitchConverter : DependencyObject, IValueConverter
    {
        public class CaseCollection : ObservableCollection<Case>
        {
        }
        
        public static readonly DependencyProperty CasesProperty =
                DependencyProperty.Register(
                    nameof(Cases), 
                    typeof(ObservableCollection<Case>), 
                    typeof(SwitchConverter),
                    new PropertyMetadata(default(ObservableCollection<Case>)));

        public static readonly DependencyProperty DefaultValueProperty =
                DependencyProperty.Register(
                    "DefaultValue", 
                    typeof(object),
                    typeof(SwitchConverter),
                    new PropertyMetadata(default(object)));

        public SwitchConverter()
        {
            // The collection is created per instance because a collection default set in the
            // metadata would be one object shared by every converter.
            Cases = new CaseCollection();
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The first match wins, so later Cases with the same Selector are ignored. A null
            // Cases counts as no match.
            var @case = Cases?.FirstOrDefault(r => r.Selector.Equals(value));
            // A matched Case returns its Value even when that Value is null; DefaultValue applies
            // only when no Case matches.
            return @case != null ? @case.Value : DefaultValue ?? Binding.DoNothing;
        }
        
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public CaseCollection Cases
        {
            get => (CaseCollection)GetValue(CasesProperty);
            set => SetValue(CasesProperty, value);
        }

        public object DefaultValue
        {
            get => GetValue(DefaultValueProperty);
            set => SetValue(DefaultValueProperty, value);
        }
    }
}
