/*
 * Upward standing attack with a feint option. On entry it calls CorrigirLado, removes control,
 * adds 10 Gana and shows a first FerraoEscorpiaoCima spark. At FrameFinta it records whether down
 * is held, and at FrameImpulso that record either switches to CancelarTrafCimaEmPe or launches the
 * character with sparks, a voice line and sounds. After launch, physics runs each frame until the
 * character reaches AlturaChao, which snaps it to the floor and switches to Pousando.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    using System.Collections.Generic;

    using Zalvovo.Engine;
    using Zalvovo.Engine.ManuseioAnimacao.Animacoes;

    using Zalvovo.TrafMinimal.Jogabilidade;
    using Zalvovo.TrafMinimal.New;
    using Zalvovo.TrafMinimal.Som;
    using Zalvovo.TrafMinimal.Sparks;

    public class EstadoTrafCimaEmPe : EstadoPersonagem
    {
        /// <summary>
        /// Whether down was held at FrameFinta. It is read at FrameImpulso to choose between the
        /// feint and the jump.
        /// </summary>
        private bool finta;

        /// <summary>
        /// Two voice lines; ReproduzirFala picks one at random on each launch.
        /// </summary>
        private readonly FalaEstado[] falas = new[] { new FalaEstado("056", 3), new FalaEstado("057", 3), };

        public EstadoTrafCimaEmPe(Personagem personagem) : base("TrafCimaEmPe", "BotaoCima01", personagem)
        {
        }

        private float Gravidade => Constantes.Lucy.Float("TrafCimaEmPe.Gravidade");

        private float ImpulsoHorizontal => Constantes.Lucy.Float("TrafCimaEmPe.ImpulsoHorizontal");

        private float ImpulsoVertical => Constantes.Lucy.Float("TrafCimaEmPe.ImpulsoVertical");

        private int PrimeiroFrameCancel => Constantes.Lucy.Int("TrafCimaEmPe.PrimeiroFrameCancel");

        private int UltimoFrameCancel => Constantes.Lucy.Int("TrafCimaEmPe.UltimoFrameCancel");

        private int FrameFinta => Constantes.Lucy.Int("TrafCimaEmPe.FrameFinta");

        private int FrameImpulso => Constantes.Lucy.Int("TrafCimaEmPe.FrameImpulso");

        public override bool DeAtaque => true;

        /// <summary>
        /// Both bounds are exclusive: with PrimeiroFrameCancel 10 and UltimoFrameCancel 20, cancels
        /// are allowed on frames 11 to 19.
        /// </summary>
        public override bool PodeCancelarNesteFrame(int frame)
        {
            return frame > this.PrimeiroFrameCancel && frame < this.UltimoFrameCancel;
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
                       {
                           "Especial2NoAr", "Especial2EmPe", "Especial1EmPe", "PrepararDashTras", "PrepararDashFrente",
                           "TrafBaixoEmPe", "TrafFrenteEmPe", "TrafTrasEmPe", "TrafEmPe", "TrafBaixoNoAr",
                           "TrafFrenteNoAr", "TrafTrasNoAr", "TrafNoAr"
                       };
        }

        protected override void OnInicializar()
        {
            this.CorrigirLado(false);

            this.personagem.EstaControlavel = false;
            this.personagem.Gana += 10;

            this.telaLuta.InserirSpark(
                new FerraoEscorpiaoCima(this.personagem, true),
                PosicaoNaCamada.Frente);
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == this.FrameFinta)
            {
                // Only the vertical direction held on this exact frame counts. Holding down
                // earlier or later does not make a feint.
                this.finta = this.GetDirecionalVerticalSegurado() == DirecionalSegurado.Baixo;
            }

            if (frameAtual == this.FrameImpulso)
            {
                if (this.finta)
                {
                    this.personagem.ControladorEstados.TrocarEstado("CancelarTrafCimaEmPe", 1);
                    // Returns at once, so no launch, physics update or landing check runs for this
                    // state after the switch.
                    return;
                }

                this.personagem.Sprite.ControladorAnimacoes.TrocarAnimacao("BotaoCima02", false, 0);
                this.personagem.EstaNoChao = false;
                this.personagem.AplicarFisica(this.ImpulsoHorizontal, this.ImpulsoVertical, 0.0f, 0.0f, 0.0f, this.Gravidade, true);

                this.telaLuta.InserirSpark(
                    new FerraoEscorpiaoCima(this.personagem, false),
                    PosicaoNaCamada.Frente);

                this.telaLuta.InserirSpark(
                    new Pulo(this.personagem),
                    PosicaoNaCamada.Frente);

                this.ReproduzirFala();

                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Pulo Forte").Play();
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Chamas").Play();
            }

            this.personagem.AtualizarFisica();

            // Landing is only checked from FrameImpulso on, because the character starts on the
            // floor and would otherwise land at once. Y at or past AlturaChao counts as touching
            // the floor.
            if (frameAtual >= this.FrameImpulso && this.personagem.Posicao.Y >= this.cenario.AlturaChao)
            {
                this.personagem.EstaNoChao = true;
                this.personagem.AplicarFisica(0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, true);
                // Snaps Y back to AlturaChao so a step that overshot the floor does not leave the
                // character below it.
                this.personagem.Posicao = new Microsoft.Xna.Framework.Vector2(
                    this.personagem.Posicao.X,
                    this.cenario.AlturaChao);

                this.personagem.ControladorEstados.TrocarEstado("Pousando", 1);

                this.telaLuta.InserirSpark(
                    new Pouso(this.personagem),
                    PosicaoNaCamada.Frente);

                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
            }
        }

        private void ReproduzirFala()
        {
            // Next(2) returns 0 or 1, so each line is equally likely.
            var indiceFala = Servicos.Get<System.Random>().Next(this.falas.Length);
            this.personagem.ControladorFalas.ReproduzirFala(this.falas[indiceFala]);
        }

        protected override void OnAcertandoCorpo(DeteccaoColisoesAtaque deteccaoColisoesAtaque)
        {
            // A body hit sets the opponent's FramesPegandoFogoRoxo to 30, replacing any current
            // count rather than adding to it.
            this.adversario.FramesPegandoFogoRoxo = 30;
        }

        protected override void OnDefendendo()
        {
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Parry 1").Play();
            // Overwrites FramesFinta with 16 on this character, whatever its previous value.
            this.personagem.FramesFinta = 16;
        }
    }
}
