/*
 * Decides each frame whether the grounded second special starts, using the Gana gauge. A
 * controllable character needs 200. Cancelling out of the current state needs 200 when cancels are
 * free and 300 otherwise. Off the ground, the move never fires.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    public class AcaoEspecial2EmPe : AcaoPersonagem
    {
        public AcaoEspecial2EmPe(Personagem personagem) : base("Especial2EmPe", "Especial2EmPe", "FrenteTrasFrenteTraf", personagem){}

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            var retorno = new ExecucaoAcao()
            {
                IdEstado = IdEstado
            };

            if (personagem.EstaNoChao)
            {
                if (personagem.EstaControlavel && personagem.Gana >= 200)
                {
                    retorno.FoiExecutada = true;
                }

                else if (PodeCancelarNesteFrame())
                {
                    if ((EstadoPersonagem.CancelamentoGratis && personagem.Gana >= 200) || personagem.Gana >= 300)
                    {
                        retorno.FoiExecutada = true;
                        // The cancel flag is set only for a paid cancel, e.g. Gana 300 with no
                        // free cancel. A free cancel at 200 leaves it false.
                        retorno.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis; 
                    }
                }
            }

            return retorno;
        }
    }
}
