/*
 * Action with no condition at all: every call reports it as executed, whatever the character's
 * control or ground state.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Acoes
{
	public class AcaoPararAndarFrente : AcaoPersonagem
	{
		public AcaoPararAndarFrente (Personagem personagem)
			: base ("PararAndarFrente", "ParandoAndar", "SoltarFrente", personagem)
		{
		}

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			return new ExecucaoAcao
			{
				FoiExecutada = true,
				IdEstado = this.IdEstado
			};
		}
	}
}
