/*
 * CristianoB's victory pose. Controls are locked on entry, a sound plays at configured frames, and
 * at state frame 180 the pose is flagged as finished.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoVitoria2 : EstadoPersonagem
    {
        /// <summary>
        /// Both values are read as float and compared with integer frames, so they only match when
        /// the stored value is a whole number.
        /// </summary>
        private float FrameSom { get { return Constantes.CristianoB.Float("Vitoria2.FrameSom"); } }
        private float FrameSomAsa { get { return Constantes.CristianoB.Float("Vitoria2.FrameSomAsa"); } }

        public EstadoVitoria2(Personagem personagem) : base("Vitoria2", "Vitoria03", personagem) { }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
        }

        /// <summary>
        /// FrameSom is compared with the state's frame counter, while FrameSomAsa is compared with
        /// the animation's own current frame.
        /// </summary>
        public override void Update(int frameAtual)
        {

            // Som
            if (frameAtual == FrameSom || personagem.Sprite.ControladorAnimacoes.FrameAtual == FrameSomAsa)
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();


            // Sai do efeito de vitória
            if (frameAtual == 180)
                personagem.ConcluiuPoseVitoria = true;
        }
    }
}
