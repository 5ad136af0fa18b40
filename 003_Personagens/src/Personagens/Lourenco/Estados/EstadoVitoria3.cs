/*
 * Victory pose state: it removes control, plays the "Jaqueta" sound on a configured frame, and
 * marks the pose as complete on frame 180.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoVitoria3 : EstadoPersonagem
    {
        public EstadoVitoria3(Personagem personagem)
            : base("Vitoria3", "Vitoria03", personagem)
        {
        }

        /// <summary>
        /// Read from the constants on every access. Because it is compared with an int frame, only
        /// a whole-number value can ever match.
        /// </summary>
        private float FrameSom => Constantes.Lourenco.Float("Vitoria3.FrameSom");

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameSom)
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Jaqueta").Play();
            // Unlike the sound frame, the end frame 180 is fixed in code. ConcluiuPoseVitoria is
            // set on that single frame only.
            if (frameAtual != 180)
                return;
            personagem.ConcluiuPoseVitoria = true;
        }
    }
}
