/*
 * Runs Lourenco's aerial attack. It counts as an attack and may be cancelled for free inside a
 * configured frame window. On entry it removes control and adds 10 Gana; if vertical acceleration
 * is not positive, it installs downward gravity and horizontal friction from the constants. Each
 * frame it plays a swing sound and restores control on their configured frames, advances physics,
 * and on reaching the floor switches to Pousando with a landing spark and sound.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.Engine;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;
using Zalvovo.TrafMinimal.Sparks;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoTrafNoAr : EstadoPersonagem
    {
        public EstadoTrafNoAr(Personagem personagem) : base("TrafNoAr", "ArBotaoSolto", personagem)
        {
            // Free cancelling lets follow-ups such as Lourenco's Especial2EmPe use the lower 200
            // Gana threshold and be recorded without OcorreuCancelamento.
            CancelamentoGratis = true;
        }

        /// <summary>
        /// This and the tuning values below are fetched by key from the Lourenco constants on each
        /// access.
        /// </summary>
        private float GravidadeCancelamento
        {
            get
            {
                return Constantes.Lourenco.Float("TrafNoAr.GravidadeCancelamento");
            }
        }

        private float AtritoHorizontalCancelamento
        {
            get
            {
                return Constantes.Lourenco.Float("TrafNoAr.AtritoHorizontalCancelamento");
            }
        }

        private int PrimeiroFrameCancel
        {
            get
            {
                return Constantes.Lourenco.Int("TrafNoAr.PrimeiroFrameCancel");
            }
        }

        private int UltimoFrameCancel
        {
            get
            {
                return Constantes.Lourenco.Int("TrafNoAr.UltimoFrameCancel");
            }
        }

        private int FrameSom
        {
            get
            {
                return Constantes.Lourenco.Int("TrafNoAr.FrameSom");
            }
        }

        private int FrameControlavel
        {
            get
            {
                return Constantes.Lourenco.Int("TrafNoAr.FrameControlavel");
            }
        }

        /// <summary>
        /// Guard actions that read the adversary's DeAtaque treat this state as an attack.
        /// </summary>
        public override bool DeAtaque
        {
            get
            {
                return true;
            }
        }

        protected override IList<Som.FalaEstado> GerarFalasEstado()
        {
            return new List<Som.FalaEstado>
                       {
                           new Som.FalaEstado("034", 2),
                           new Som.FalaEstado("035", 2),
                           new Som.FalaEstado("036", 2),
                           new Som.FalaEstado("037", 2),
                           new Som.FalaEstado("041", 2),
                           new Som.FalaEstado("044", 2),
                           new Som.FalaEstado("057", 2)
                       };
        }

        public override bool PodeCancelarNesteFrame(int frame)
        {
            // Both bounds are exclusive. Example: with PrimeiroFrameCancel 3 and UltimoFrameCancel
            // 8, frames 4 to 7 may cancel.
            return frame > PrimeiroFrameCancel && frame < UltimoFrameCancel;
        }

        /// <summary>
        /// TrafNoAr itself is left out, so this attack does not offer itself as a follow-up.
        /// </summary>
        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
                       {
                           "Especial1NoAr",
                           "TrafBaixoNoAr",
                           "TrafFrenteNoAr",
                           "TrafTrasNoAr",
                           "PuloParedeDaDireita",
                           "PuloParedeDaEsquerda",
                           "DefenderNoAr"
                       };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = false;

            // With acceleration Y at 0 or less, nothing would pull the character toward the floor,
            // so gravity is replaced. A positive gravity already set, for example by a jump, is
            // left as it is.
            if (personagem.Aceleracao.Y <= 0f)
            {
                // This also zeroes horizontal acceleration; the next line keeps the vertical
                // friction.
                personagem.Aceleracao = new Vector2 (0, GravidadeCancelamento);
                personagem.Atrito = new Vector2(AtritoHorizontalCancelamento, personagem.Atrito.Y);
            }

            // Gana grows by 10 each time the state starts, with no cap applied here.
            personagem.Gana += 10;
        }

        public override void Update(int frameAtual)
        {
            if (frameAtual == FrameSom)
            {
                Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Cortar o Ar 2").Play();
            }

            // These are exact-frame checks, so each event happens only on the frame equal to its
            // constant.
            if (frameAtual == FrameControlavel)
            {
                personagem.EstaControlavel = true;
            }

            personagem.AtualizarFisica();

            // Y below AlturaChao means still in the air; at or past it, the state lands.
            if (personagem.Posicao.Y < cenario.AlturaChao)
            {
                return;
            }
            
            personagem.ControladorEstados.TrocarEstado("Pousando", 1);
            telaLuta.InserirSpark(new Pouso(personagem), PosicaoNaCamada.Frente);
            Servicos.Get<ContainerDepositos>().DepositoSons.ObterSom("Aterrissagem").Play();
        }
    }
}
