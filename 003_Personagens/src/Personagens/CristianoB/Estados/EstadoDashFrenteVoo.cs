/*
 * Forward dash while flying. On entry it removes control, applies the dash's horizontal impulse
 * and friction while carrying over the current vertical velocity and acceleration, and plays a
 * sound. Each Update counts frames spent flying and restores control at FrameControlavel. When the
 * animation ends it goes to Voando if traf is held, or to PararVoo with strong gravity if not.
 * Before that it integrates physics, switches to soft gravity, caps fall speed and lands on
 * reaching the floor.
 */
using System.Collections.Generic;

using Zalvovo.Engine;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.CristianoB.Estados
{
    public class EstadoDashFrenteVoo : EstadoPersonagem
    {              
        /// <summary>
        /// Result of an as cast: it is null if the character is not a PersonagemCristianoB, and
        /// Update would then throw at the FramesSeMantemVoando increment.
        /// </summary>
        private readonly PersonagemCristianoB cristiano;

        public EstadoDashFrenteVoo(Personagem personagem) : base("DashFrenteVoo", "VooDashFrente", personagem) 
        {
            cristiano = personagem as PersonagemCristianoB;
        }

        #region Constantes

        /// <summary>
        /// Each tuning value is fetched from Constantes on every get rather than stored.
        /// </summary>
        private float Atrito
        {
            get { return Constantes.CristianoB.Float("DashFrenteVoo.Atrito"); }
        }

        private float ImpulsoHorizontal
        {
            get { return Constantes.CristianoB.Float("DashFrenteVoo.ImpulsoHorizontal"); }
        }

        private float GravidadeDescida
        {
            get { return Constantes.CristianoB.Float("Voando.GravidadeBrusca"); }
        }

        private float GravidadeSuave
        {
            get { return Constantes.CristianoB.Float("Voando.GravidadeSuave"); }
        }

        private float VelocidadeMaximaQuedaSuave
        {
            get { return Constantes.CristianoB.Float("Voando.VelocidadeMaximaQuedaSuave"); }
        }

        private float FramesAteComecarDescerSuave
        {
            get { return Constantes.CristianoB.Float("Voando.FramesAteComecarDescerSuave"); }
        }

        private int FrameControlavel
        {
            get { return Constantes.CristianoB.Int("DashTrasVoo.FrameControlavel"); }
        }

        #endregion Constantes

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
            {
                "TrafFrenteDashVooParedeEsquerda",
                "TrafFrenteDashVooParedeDireita",
                "TrafBaixoDashVoo",
                "TrafFrenteDashVoo"
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;
            // The second and sixth arguments pass back the current Velocidade.Y and Aceleracao.Y,
            // so the dash changes only horizontal motion.
            personagem.AplicarFisica(ImpulsoHorizontal, personagem.Velocidade.Y, Atrito, 0, 0, personagem.Aceleracao.Y, true);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameControlavel)
                personagem.EstaControlavel = true;

            // The counter is never reset in this class, so it keeps counting from whatever the
            // flight states left in it.
            cristiano.FramesSeMantemVoando +=1;

            if (AnimacaoChegouAoFim())
            {
                if (TrafEstaSegurado())
                {
                    ((personagem as PersonagemCristianoB)).FramesSoltouTraf = 0;
                    Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Fraco").Play();

                    // FramesSoltouTraf is zeroed first, so the fall-speed cap below applies again
                    // once the flight resumes.
                    personagem.ControladorEstados.TrocarEstado("Voando", 1);
                }
                else
                {
                    personagem.ControladorEstados.TrocarEstado("PararVoo", 1);
                    // This runs after TrocarEstado has already executed PararVoo's Inicializar and
                    // first frame. It therefore overrides any vertical acceleration those set from
                    // the next frame on.
                    personagem.Aceleracao = new Microsoft.Xna.Framework.Vector2(personagem.Aceleracao.X, GravidadeDescida);
                }
            }
            else
            {
                personagem.AtualizarFisica();

                // Soft gravity is switched on only while vertical acceleration is exactly 0, so
                // gravity that is already set is not replaced.
                if (cristiano.FramesSeMantemVoando >= FramesAteComecarDescerSuave && personagem.Aceleracao.Y == 0)
                {
                    personagem.Aceleracao = new Microsoft.Xna.Framework.Vector2(personagem.Aceleracao.X, GravidadeSuave);
                }

                // Y grows downward, as the floor test shows. Once the fall reaches the cap with
                // traf not released, acceleration is zeroed and the speed is pinned, giving a
                // constant descent.
                if (personagem.Velocidade.Y >= VelocidadeMaximaQuedaSuave && cristiano.FramesSoltouTraf == 0)
                {
                    personagem.Aceleracao = new Microsoft.Xna.Framework.Vector2(personagem.Aceleracao.X, 0f);
                    personagem.Velocidade = new Microsoft.Xna.Framework.Vector2(personagem.Velocidade.X, VelocidadeMaximaQuedaSuave);
                }

                // The floor check runs only while the animation is still playing, since the
                // end-of-animation branch skips physics.
                if(personagem.Posicao.Y >= cenario.AlturaChao)
                {
                    personagem.ControladorEstados.TrocarEstado("PousarVoo", 1);
                }
            }
        }
    }
}
