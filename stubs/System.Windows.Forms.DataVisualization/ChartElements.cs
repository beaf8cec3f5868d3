// Stands in for the chart elements of System.Windows.Forms.DataVisualization.Charting (ChartArea,
// Axis, Legend, Title, Series, SeriesChartType, DataPointCollection, ChartNamedElementCollection<T>):
// only the members the dashboard uses. The assembly is version 4.1.0.0 and not strong-named, so
// Mono's GAC copy (4.0.0.0) does not shadow it. Chart.cs draws them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
	/// <summary>
	/// The chart types the dashboard draws (values as in the framework).
	/// </summary>
	public enum SeriesChartType
	{
		/// <summary>The points joined by straight lines.</summary>
		Line = 3
	}

	/// <summary>
	/// A chart's areas, legends, series or titles; a change repaints the chart.
	/// </summary>
	public class ChartNamedElementCollection<T> : Collection<T>
	{
		private readonly Chart chart;

		internal ChartNamedElementCollection(Chart chart)
		{
			this.chart = chart;
		}

		protected override void InsertItem(int index, T item)
		{
			if (item is Series series) series.Chart = chart;
			base.InsertItem(index, item);
			chart.Invalidate();
		}

		protected override void SetItem(int index, T item)
		{
			if (item is Series series) series.Chart = chart;
			base.SetItem(index, item);
			chart.Invalidate();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			chart.Invalidate();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			chart.Invalidate();
		}
	}

	/// <summary>
	/// A plotting area with its two axes.
	/// </summary>
	public class ChartArea
	{
		public string Name { get; set; } = "";
		public Axis AxisX { get; } = new Axis();
		public Axis AxisY { get; } = new Axis();
	}

	/// <summary>
	/// An axis of a chart area; its title is drawn beside it.
	/// </summary>
	public class Axis
	{
		public string Title { get; set; } = "";
	}

	/// <summary>
	/// A legend: lists the series that name it.
	/// </summary>
	public class Legend
	{
		public string Name { get; set; } = "";
	}

	/// <summary>
	/// A chart title. Only its text would be drawn, and the dashboard sets only its name.
	/// </summary>
	public class Title
	{
		public string Name { get; set; } = "";
	}

	/// <summary>
	/// A data series, drawn in the chart area and listed in the legend it names.
	/// </summary>
	public class Series
	{
		public Series()
		{
			Points = new DataPointCollection(this);
		}

		internal Chart? Chart { get; set; }

		public string Name { get; set; } = "";
		public string ChartArea { get; set; } = "";
		public string Legend { get; set; } = "";
		public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;
		public Color Color { get; set; } = Color.Empty;
		public DataPointCollection Points { get; }
	}

	/// <summary>
	/// The points of a series: an X label and a Y value each, in order.
	/// </summary>
	public class DataPointCollection
	{
		private readonly Series series;

		internal DataPointCollection(Series series)
		{
			this.series = series;
		}

		internal List<string> Labels { get; } = new List<string>();
		internal List<double> Values { get; } = new List<double>();

		/// <summary>
		/// Replaces the points with one per X value, taking its Y from the first Y source; the X values
		/// are shown as the axis labels, in order.
		/// </summary>
		public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
		{
			List<object> xs = xValue.Cast<object>().ToList();
			List<object> ys = yValues[0].Cast<object>().ToList();
			if (xs.Count != ys.Count)
				throw new ArgumentException("The X and Y data sources hold different numbers of values.");
			Labels.Clear();
			Values.Clear();
			Labels.AddRange(xs.Select(x => Convert.ToString(x)));
			Values.AddRange(ys.Select(y => Convert.ToDouble(y)));
			series.Chart?.Invalidate();
		}
	}
}
