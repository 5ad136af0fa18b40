/*
 * Cristiano's air special. Entry faces the opponent, locks controls, launches the character with a
 * starting velocity, adds an effect and a sound, and spends 200 Gana. Each frame it may put the
 * opponent into slow motion, advances physics, and swaps in a second velocity at FrameImpulso. It
 * ends either at a wall ("Especial1NoArParede") or on landing ("Especial2EmPePousando"). Every
 * tuning value is read from Cristiano's constants each time its property is accessed.
 */
using System.Collections.Generic;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;
using Zalvovo.TrafMinimal.Som;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;

namespace Zalvovo.TrafMinimal.Personagens.Cristiano.Estados
{
    public class EstadoEspecial1NoAr : EstadoPersonagem
    {
        private float VelocidadeHorizontalComeco { get { return Constantes.Cristiano.Float("Especial1NoAr.VelocidadeHorizontalComeco"); } }
        private float VelocidadeVerticalComeco { get { return Constantes.Cristiano.Float("Especial1NoAr.VelocidadeVerticalComeco"); } }
        private float VelocidadeHorizontalFim { get { return Constantes.Cristiano.Float("Especial1NoAr.VelocidadeHorizontalFim"); } }
        private float VelocidadeVerticalFim { get { return Constantes.Cristiano.Float("Especial1NoAr.VelocidadeVerticalFim"); } }

        private int PrimeiroFrameCancel { get { return Constantes.Cristiano.Int("Especial1NoAr.PrimeiroFrameCancel"); } }

        private int FrameImpulso { get { return Constantes.Cristiano.Int("Especial1NoAr.FrameImpulso"); } }

        private int TotalFrames { get { return Constantes.Cristiano.Int("Especial1NoAr.TotalFrames"); } }
        private int InicioPausa { get { return Constantes.Cristiano.Int("Especial1NoAr.InicioPausa"); } }
        private int FimPausa { get { return Constantes.Cristiano.Int("Especial1NoAr.FimPausa"); } }


        public EstadoEspecial1NoAr(Personagem personagem) : base("Especial1NoAr", "EspecialAr", personagem) { Especial = true; }


        /// <summary>
        /// Always reports as an attack, so an opponent in a block state that checks DeAtaque keeps
        /// blocking while this runs.
        /// </summary>
        public override bool DeAtaque { get { return true; } }

        protected override IList<FalaEstado> GerarFalasEstado()
        {
            return new List<FalaEstado>()
            {
                new FalaEstado("QUE TAL UM PASSEIO", 4),
            };
        }

        /// <summary>
        /// Cancelling is allowed strictly after PrimeiroFrameCancel, with no upper limit. With a
        /// value of 10, frame 10 cannot cancel, but 11 and every later frame can.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > PrimeiroFrameCancel;
        }

        /// <summary>
        /// Only air actions are offered, because the state hands over to another state as soon as
        /// it touches a wall or the floor.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>()
            {
                "TrafBaixoNoAr", "TrafFrenteNoAr", "TrafTrasNoAr",
                "IniciarVoo",
                "TrafNoAr",
                "PuloParedeDaDireita", "PuloParedeDaEsquerda",
            };
        }

        /// <summary>
        /// The 200 Gana cost is subtracted with no check, so whether enough Gana exists has to be
        /// decided before this state is entered.
        /// </summary>
        protected override void OnInicializar()
        {
            // Corrige para olhar para o adversário
            CorrigirLado(false);

            // Desativa os controles
            personagem.EstaControlavel = false;

            // Aplica a física
            personagem.AplicarFisica(VelocidadeHorizontalComeco, VelocidadeVerticalComeco, 0, 0, 0, 0, true);

            // Inicializa o efeito
            telaLuta.InserirSpark(new Especial(personagem), PosicaoNaCamada.Frente);

            // Tira a ganância do personagem
            personagem.Gana -= 200;
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Magia_Pegando").Play();
        }

        /// <summary>
        /// Player one starts the slow motion one frame later. With InicioPausa 20, player one
        /// triggers it on frame 20 + 1 = 21 and player two on frame 20.
        /// </summary>
        public override void Update(int frameAtual)
        {
            // Pausa o tempo do adversário no meio do especial
            if (frameAtual == InicioPausa + (personagem.IndiceJogador == IndiceJogador.Um ? 1 : 0))
                adversario.SlowMotion = new SlowMotion(TotalFrames, InicioPausa, FimPausa);


            // Physics is advanced before the impulse and the wall and floor tests, so those tests
            // see this frame's new position.
            personagem.AtualizarFisica();


            // Impulso
            if (frameAtual == FrameImpulso)
            {
                // The end velocities replace the current motion after this frame's physics step
                // has already run, so the new speed shows from the next Update.
                personagem.AplicarFisica(VelocidadeHorizontalFim, VelocidadeVerticalFim, 0, 0, 0, 0, true);
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Dash 1").Play();
            }


            // Verifica se bateu na parede
            if ((personagem.ViradoParaDireita && personagem.Posicao.X >= cenario.XParedeDireita) || (!personagem.ViradoParaDireita && personagem.Posicao.X <= cenario.XParedeEsquerda))
                personagem.ControladorEstados.TrocarEstado("Especial1NoArParede", 0);

            // Ou se pousou
            else if (personagem.Posicao.Y >= cenario.AlturaChao)
                personagem.ControladorEstados.TrocarEstado("Especial2EmPePousando");
        }
    }
}
