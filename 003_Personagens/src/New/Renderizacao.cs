/*
 * Defines the base for drawable items that are ordered for drawing and then drawn by their
 * subclasses. Items sort by layer, then by position within the layer, then by Z, and each subclass
 * supplies its own Renderizar.
 */
using Zalvovo.Engine.Recursos;
using Zalvovo.TrafMinimal.Personagens;
using Microsoft.Xna.Framework;
using System;
using Microsoft.Xna.Framework.Graphics;

namespace Zalvovo.TrafMinimal.New
{
	
	public abstract class Renderizacao : IComparable<Renderizacao>
	{
		public int Camada { get; set; }
		public int Z { get; set; }
		public PosicaoNaCamada PosicaoNaCamada { get; set; }
		public float TranslacaoParallax { get; set; }
		public float EscalaParallax { get; set; }
		
		public Paleta8Bits Paleta8Bits { get; set; }
		
		#region CompareTo(Renderizacao)
		
		/// <summary>
		/// Compares Camada first, then PosicaoNaCamada, then Z, with smaller values sorting first.
		/// For example, Camada 1 against Camada 2 returns -1 whatever the Z values are, and 0 is
		/// returned only when all three keys are equal.
		/// </summary>
		public int CompareTo(Renderizacao other)
		{
			if (Camada < other.Camada)
			{
				return -1;
			}
			else if (Camada > other.Camada)
			{
				return 1;
			}else{
				if (PosicaoNaCamada < other.PosicaoNaCamada)
				{
					return -1;
				}
				else if (PosicaoNaCamada > other.PosicaoNaCamada)
				{
					return 1;
				}else{
					if (Z < other.Z)
					{
						return -1;
					}
					else if (Z > other.Z)
					{
						return 1;
					}
					else
					{
						return 0;
					}
				}
			}
		}
		
		#endregion
		
		#region Renderizar()
		
		public abstract void Renderizar();
		
		#endregion
	}
}
