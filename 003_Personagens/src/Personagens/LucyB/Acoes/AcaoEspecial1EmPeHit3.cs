/*
 * Lets Lucy chain into the third hit of her standing special 1. It does so only inside the current
 * state's cancel window and only after an earlier hit has connected.
 */
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Acoes
{
    public class AcaoEspecial1EmPeHit3 : AcaoPersonagem
    {
        public AcaoEspecial1EmPeHit3(Personagem personagem) : base("Especial1EmPeHit3", "Especial1EmPeHit3", "TrafPermitindoDirecionais", personagem) { }

        public override ExecucaoAcao ExecucaoAcaoNesteFrame()
        {
            // FoiExecutada starts false, the bool default, so a miss or a closed window returns a
            // non-executed result.
            var execucaoAcao = new ExecucaoAcao {IdEstado = IdEstado};
            if (PodeCancelarNesteFrame() && PegouAlgumHit)
                execucaoAcao.FoiExecutada = true;

            return execucaoAcao;
        }
    }
}
