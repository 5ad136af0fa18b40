/*
 * Action that reports itself executed this frame only when the character is in the air,
 * controllable and has Gana of at least 50; it never sets the cancel flag.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Acoes
{
    public class AcaoImpulsoVoo : AcaoPersonagem
    {
        public AcaoImpulsoVoo(Personagem personagem)
            : base("ImpulsoVoo", "ImpulsoVoo", "CimaTraf", personagem) { }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            ExecucaoAcao resultado = new ExecucaoAcao() { IdEstado = IdEstado };
            if (!personagem.EstaNoChao && personagem.EstaControlavel && personagem.Gana >= 50)
                resultado.FoiExecutada = true;
            return resultado;
        }
    }
}
