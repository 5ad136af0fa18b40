using Zalvovo.Engine.Entradas;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.Jogabilidade.CondicoesCancelamento;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
	public class AcaoTrafBaixoDashVoo : AcaoPersonagem
	{
		public AcaoTrafBaixoDashVoo(Personagem personagem)
			: base(Ids.Acao.TrafBaixoDashVoo, Ids.Estado.TrafBaixoDashVoo, Ids.Animacao.BaixoTraf, personagem) { }

		public override ExecucaoAcao ExecucaoAcaoNesteFrame()
		{
			var execucao = new ExecucaoAcao {IdEstado = IdEstado};

			if (personagem.EstaControlavel)
			{
				execucao.FoiExecutada = true;
			}

			return execucao;
		}
	}
}
