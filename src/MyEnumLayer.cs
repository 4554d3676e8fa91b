using System;
using System.Collections;
using ESRI.ArcGIS.Carto;

namespace Evangeline
{
	/// <summary>
	/// MyEnumLayer hands the layers added to it to IMap.AddLayers.
	/// </summary>
	class MyEnumLayer : IEnumLayer
	{
		private ArrayList m_layers = new ArrayList();
		private int m_position = 0;

		public void Add(ILayer Layer)
		{
			m_layers.Add(Layer);
		}

		/// <summary>
		/// The next layer, or null after the last one.
		/// </summary>
		public ILayer Next()
		{
			if (m_position >= m_layers.Count)
				return null;
			return (ILayer)m_layers[m_position++];
		}

		public void Reset()
		{
			m_position = 0;
		}
	}
}
