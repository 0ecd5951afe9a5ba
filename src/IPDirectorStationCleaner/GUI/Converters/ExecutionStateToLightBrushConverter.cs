/*
 * WPF value converter that turns a step's execution state into the brush for its status light. The
 * bound value is parsed from its string form, so either an ExecutionState or its name works. Each
 * state maps to a brush looked up by key in the application resources. Only one-way bindings can
 * use it, because converting back throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace IPDirectorStationCleaner.GUI.Converters
{
    public class ExecutionStateToLightBrushConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Parsing value.ToString() accepts an enum value, a name such as "Ok", or a number
            // such as "3", which also gives Ok. A null value throws, and so does an unknown name.
            var valueAsState =
                (RemoverStep.ExecutionState) Enum.Parse(typeof (RemoverStep.ExecutionState), value.ToString());
            switch (valueAsState)
            {
                case RemoverStep.ExecutionState.Waiting:
                    // TryFindResource returns null instead of throwing when the key is missing
                    // from the resources.
                    return Application.Current.TryFindResource("GrayGradient01");
                case RemoverStep.ExecutionState.Failed:
                    return Application.Current.TryFindResource("ErrorGradient");
                case RemoverStep.ExecutionState.Ok:
                    return Application.Current.TryFindResource("ValidGradient");
                case RemoverStep.ExecutionState.Warning:
                    return Application.Current.TryFindResource("WarningGradient");
                case RemoverStep.ExecutionState.Running:
                    return Application.Current.TryFindResource("MainColorGradient01");
                // Reached only by a number outside 0–4, such as "7", because Enum.Parse accepts
                // numbers that no member defines.
                default:
                    return Brushes.White;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
