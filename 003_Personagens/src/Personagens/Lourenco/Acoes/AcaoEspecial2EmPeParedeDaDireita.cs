/*
 * Allows the right-wall variant of the second special only for a controllable, airborne character
 * whose position is at the stage's right wall.
 */
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Personagens;
using Zalvovo.TrafMinimal.Personagens.Lourenco.Estados;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Acoes
{
	public class AcaoEspecial2EmPeParedeDaDireita : AcaoPersonagem
	{
		public AcaoEspecial2EmPeParedeDaDireita(Personagem personagem) : base("Especial2EmPeParedeDaDireita", "Especial2EmPeParedeDaDireita", "SegurarCimaEsquerda", personagem)
		{
		}

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			// The X position is truncated to int before the comparison. With XParedeDireita 600,
			// an X of 600.8 matches, while 599.9 truncates to 599 and does not.
			bool foiExecutada = personagem.EstaControlavel && !personagem.EstaNoChao && (int)personagem.Posicao.X == telaLuta.Cenario.XParedeDireita;
			return new ExecucaoAcao { FoiExecutada = foiExecutada, IdEstado = IdEstado };
		}
	}
}
