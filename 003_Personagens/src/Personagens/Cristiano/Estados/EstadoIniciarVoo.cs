/*
 * Start-of-flight state. On entry it removes control, keeps the horizontal speed, and sets the
 * vertical speed, gravity and horizontal friction from tuning constants, then plays a jump sound.
 * Each Update steps the physics. When the animation ends, it passes all zeros to AplicarFisica,
 * resets the two flight counters on the PersonagemCristiano and switches to Voando.
 */
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoIniciarVoo : EstadoPersonagem
    {
        public EstadoIniciarVoo(Personagem personagem)
            : base("IniciarVoo", "VooInicio", personagem)
        {
        }

        /// <summary>
        /// These tuning properties read Constantes.Cristiano on every access rather than keeping a
        /// copy in the state.
        /// </summary>
        private float Gravidade { get { return Constantes.Cristiano.Float("IniciarVoo.Gravidade"); } }
        private float ImpultoVertical { get { return Constantes.Cristiano.Float("IniciarVoo.ImpultoVertical"); } }        
        private float AtritoHorizontal { get { return Constantes.Cristiano.Float("IniciarVoo.AtritoHorizontal"); } }        

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            // Only Y is replaced, so the X speed carried in from the previous state continues into
            // the flight.
            personagem.Velocidade = new Microsoft.Xna.Framework.Vector2(personagem.Velocidade.X, ImpultoVertical);
            personagem.Aceleracao = new Microsoft.Xna.Framework.Vector2(0, Gravidade);
            personagem.Atrito = new Microsoft.Xna.Framework.Vector2(AtritoHorizontal, 0);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();            
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            if (AnimacaoChegouAoFim())
            {
                // The counters are reset right before the switch so that Voando starts counting
                // from zero on each flight.
                personagem.AplicarFisica(0, 0, 0, 0, 0, 0, true);
                (personagem as PersonagemCristiano).FramesSeMantemVoando = 0;
                (personagem as PersonagemCristiano).FramesSoltouTraf = 0;
                personagem.ControladorEstados.TrocarEstado("Voando", 1);
            }
        }
    }
}
