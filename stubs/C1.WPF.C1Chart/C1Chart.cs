// Stand-in for ComponentOne's WPF chart (C1.WPF.C1Chart), which no package registry serves: a plain WPF control
// with only the members GameFirst IV uses. It draws each series of its data as a line over the series' values,
// scaled to the control's size, and redraws when the data changes.
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using C1.WPF.C1Chart.Rendering;

namespace C1.WPF.C1Chart
{
    public enum ChartType
    {
        Line,
        Spline
    }

    public class C1Chart : Control
    {
        private readonly ChartData data = new ChartData();

        public C1Chart()
        {
            data.Children.CollectionChanged += (sender, e) => InvalidateVisual();
        }

        public ChartData Data
        {
            get { return data; }
        }

        public ChartType ChartType { get; set; }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            LineRenderer.Draw(drawingContext, data.Children, new Size(ActualWidth, ActualHeight));
        }
    }

    public class ChartData
    {
        private readonly ObservableCollection<DataSeries> children = new ObservableCollection<DataSeries>();

        public ObservableCollection<DataSeries> Children
        {
            get { return children; }
        }

        public IEnumerable ItemNames { get; set; }
    }

    public class DataSeries
    {
        public Brush ConnectionStroke { get; set; }

        public IEnumerable ValuesSource { get; set; }
    }

    public class XYDataSeries : DataSeries
    {
    }

    public class DataPoint
    {
    }
}

namespace C1.WPF.C1Chart.Rendering
{
    internal static class LineRenderer
    {
        // each series a line from left to right, the largest value of all series at the top
        public static void Draw(DrawingContext drawingContext, Collection<DataSeries> series, Size size)
        {
            var values = series.Select(s => s.ValuesSource == null ? new double[0] : s.ValuesSource.Cast<object>().Select(v => System.Convert.ToDouble(v)).ToArray()).ToList();
            double max = values.SelectMany(v => v).DefaultIfEmpty(0).Max();
            if (max <= 0)
            {
                max = 1;
            }
            for (int i = 0; i < series.Count; i++)
            {
                var pen = new Pen(series[i].ConnectionStroke ?? Brushes.Black, 1);
                double step = values[i].Length > 1 ? size.Width / (values[i].Length - 1) : 0;
                for (int j = 1; j < values[i].Length; j++)
                {
                    drawingContext.DrawLine(pen,
                        new Point((j - 1) * step, size.Height - values[i][j - 1] / max * size.Height),
                        new Point(j * step, size.Height - values[i][j] / max * size.Height));
                }
            }
        }
    }
}

namespace C1.WPF.C1Chart.Animations
{
    // the program imports this namespace; the stand-in animates nothing
    internal static class NoAnimation
    {
    }
}
