/*
 * Describes a fixed stage: a 1280 by 768 area whose walls sit at X 49 and 1230 and whose floor is
 * at Y 720, plus two light sources handed out through FontesLuz.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Zalvovo.TrafMinimal.Cenarios
{
	public class Boate : Cenario
	{
		#region Atributos
		/// <summary>
		/// Both lights share the same shadow colours, projection factor and sampler and differ only
		/// in X (172 and 800); their Y of 1412 lies below the stage's 768 height.
		/// </summary>
		private readonly List<FonteLuz> fontesLuz = new List<FonteLuz>
													{
														new FonteLuz
														{
															Posicao = new Vector2(172, 1412),
															CorSombraInicial = new Color(0, 0 ,0, 120),
															CorSombraFinal = new Color(0, 0, 0, 20),
															DeForaParaDentro = false,
															FatorProjecao = 0.5f,
															SamplerState = SamplerState.PointClamp
														},
														new FonteLuz
														{
															Posicao = new Vector2(800, 1412),
															CorSombraInicial = new Color(0, 0 ,0, 120),
															CorSombraFinal = new Color(0, 0, 0, 20),
															DeForaParaDentro = false,
															FatorProjecao = 0.5f,
															SamplerState = SamplerState.PointClamp
														}
													};
		#endregion

		#region Propriedades 
		/// <summary>
		/// Returns the field itself, so a caller that edits this list changes the stage's lights.
		/// </summary>
		public override List<FonteLuz> FontesLuz
		{
			get { return fontesLuz; }
		}
		public override int Largura
		{
			get { return 1280; }
		}

		public override int Altura
		{
			get { return 768; }
		}

		public override int XParedeEsquerda
		{
			get { return 49; }
		}

		public override int XParedeDireita
		{
			get { return 1230; }
		}

		public override int AlturaChao
		{
			get { return 720 ; }
		}
		#endregion

		#region Construtores
		public Boate() : base("Boate") { }
		#endregion
	}
}
