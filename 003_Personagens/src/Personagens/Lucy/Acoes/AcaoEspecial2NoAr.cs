/*
 * Airborne counterpart of AcaoEspecial1EmPe with the same input and Gana rules, differing only in
 * requiring EstaNoChao to be false.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Lucy.Acoes
{
    public class AcaoEspecial2NoAr : AcaoPersonagem
    {
        public AcaoEspecial2NoAr(Personagem personagem) 
            : base("Especial2NoAr", "Especial2NoAr", "BaixoBaixoTraf", personagem) { }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            ExecucaoAcao execucaoAcao = new ExecucaoAcao
                                        {
                                            IdEstado = IdEstado
                                        };

            if (!personagem.EstaNoChao)
            {
                // Only the amount is checked; nothing in this action subtracts Gana.
                if (personagem.EstaControlavel && personagem.Gana >= 200)
                {
                    execucaoAcao.FoiExecutada = true;
                }
                else if (PodeCancelarNesteFrame())
                {
                    // In a cancel window the threshold is 200 with a free-cancel state and 300
                    // otherwise; Gana 310 from a normal state fires and sets OcorreuCancelamento
                    // true.
                    if ((EstadoPersonagem.CancelamentoGratis && personagem.Gana >= 200) || personagem.Gana >= 300)
                    {
                        execucaoAcao.FoiExecutada = true;
                        execucaoAcao.OcorreuCancelamento = !EstadoPersonagem.CancelamentoGratis;
                    }
                }
            }

            return execucaoAcao;
        }
    }
}
