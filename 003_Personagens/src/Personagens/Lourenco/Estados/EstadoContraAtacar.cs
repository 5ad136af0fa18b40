/*
 * Counter-attack state: entry calls CorrigirLado(false), removes control, spends 100 Gana and sets
 * ExecutouContraAtaque; each frame then plays a sound at FrameSom, advances physics and returns to
 * Gingando at the end of the animation.
 */
using System.Collections.Generic;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
	public class EstadoContraAtacar : Jogabilidade.EstadoPersonagem
	{
		#region Atributos

		private int FrameSom
		{
			get { return New.Constantes.Lourenco.Int("ContraAtacar.FrameSom"); }
		}

		#endregion

		#region Propriedades

		/// <summary>
		/// True marks this as an attack for actions that read DeAtaque, such as
		/// AcaoDefenderAbaixado.
		/// </summary>
		public override bool DeAtaque
		{
			get { return true; }
		}

		#endregion

		#region Construtores

		public EstadoContraAtacar(Personagem personagem) : base("ContraAtacar", "Defesa04ContraAtaque", personagem) { }

		#endregion

		#region Métodos

		#region Overrides
		protected override IList<Som.FalaEstado> GerarFalasEstado()
		{
			return new List<Som.FalaEstado>()
			{
				new Som.FalaEstado("034", 4),
				new Som.FalaEstado("035", 4),
				new Som.FalaEstado("036", 4),
				new Som.FalaEstado("037", 4),
				new Som.FalaEstado("041", 4),
				new Som.FalaEstado("044", 4),
				new Som.FalaEstado("057", 4)
			};
		}

		protected override void OnInicializar()
		{
			CorrigirLado(false);
			personagem.EstaControlavel = false;
			// No Gana check is made here, so whatever enters this state must ensure there is
			// enough to spend.
			personagem.Gana -= 100;
			personagem.ExecutouContraAtaque = true;
		}

		public override void Update(int frameAtual)
		{
			if(frameAtual == FrameSom)
			{
				Engine.Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
			}

			personagem.AtualizarFisica();

			if(AnimacaoChegouAoFim())
			{
				personagem.ControladorEstados.TrocarEstado("Gingando", 1);
			}
		}

		#endregion

		#endregion
	}
}
